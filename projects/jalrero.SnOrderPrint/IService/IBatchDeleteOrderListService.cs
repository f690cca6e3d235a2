// IBatchDeleteOrderListService: the interface of BatchDeleteOrderListService (projects/jalrero.SnOrderPrint/Service/BatchDeleteOrderListService.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(Object order);
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
    }
}
