// IBatchDeleteOrderListService: written from its implementer BatchDeleteOrderListService.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressDeleteChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        void DeleteOrderList(string time, int shopid, int count);
        void Stop();
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(IList<Bill_order> order);
    }
}
