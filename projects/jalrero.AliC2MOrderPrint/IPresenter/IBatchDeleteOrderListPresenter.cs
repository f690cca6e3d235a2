// IBatchDeleteOrderListPresenter: no part of this tool holds it; written after the Taobao order tool's IBatchDeleteOrderListPresenter (projects/jalrero.OrderPrint/IPresenter/IBatchDeleteOrderListPresenter.cs), in this tool's namespace.
// IBatchDeleteOrderListPresenter: the presenter interface of BatchDeleteOrderListPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
        void Dispose();
    }
}
