// IBatchDeleteOrderListPresenter: the presenter that the order list opens to delete a shop's orders, written from its call there (no part of this tool holds it or an implementation).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SnOrderPrint.View;
using jalrero.SnOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        BatchDeleteOrderListView View { get; }
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
        void Dispose();
    }
}
