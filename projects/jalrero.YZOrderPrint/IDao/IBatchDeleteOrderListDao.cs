// IBatchDeleteOrderListDao: the dao interface of BatchDeleteOrderListService, written from its calls (no part holds it), as the Kuaishou tool's.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}
