// IBatchDeleteOrderListService: the interface that BatchDeleteOrderListService implements and its callers use (no part holds it); written from BatchDeleteOrderListService's public members.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.CommonUtil;
using jalrero.SelveFenOrderPrint.Common;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(object order);
    }
}
