// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        void DeleteOrderList(string time, int shopid);
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(object order);
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
    }
}
