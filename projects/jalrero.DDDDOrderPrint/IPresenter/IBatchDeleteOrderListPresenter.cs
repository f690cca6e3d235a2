// IBatchDeleteOrderListPresenter: the presenter interface of BatchDeleteOrderListPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
        void Dispose();
    }
}
