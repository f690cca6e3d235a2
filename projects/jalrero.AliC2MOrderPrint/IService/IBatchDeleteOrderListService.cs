// IBatchDeleteOrderListService: no part of this tool holds it; written after the Taobao order tool's IBatchDeleteOrderListService (projects/jalrero.OrderPrint/IService/IBatchDeleteOrderListService.cs), in this tool's namespace.
// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void DeleteOrderList(string time, int shopid);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(object order);
    }
}
