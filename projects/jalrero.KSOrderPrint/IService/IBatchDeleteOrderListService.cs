// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService, written from it and its callers (no part holds it).
using KSSDK.Common;
using KSSDK;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        void DeleteOrderList(string time, int shopid);
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(object order);
        void PrintLog(IList<Bill_order> orders, string operation);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
    }
}
