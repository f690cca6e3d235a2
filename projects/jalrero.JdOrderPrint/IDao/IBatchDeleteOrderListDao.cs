// IBatchDeleteOrderListDao: the interface of BatchDeleteOrderListDao, as the Douyin tool's (projects/jalrero.DOUYINOrderPrint/IDao) in this namespace; no part of this tool holds it.
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
