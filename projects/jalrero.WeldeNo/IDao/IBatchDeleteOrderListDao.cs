// IBatchDeleteOrderListDao: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/IDao/IBatchDeleteOrderListDao.cs), without the shop: this tool's 删除历史订单 takes the orders of all its shops (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time);
        int GetOrderListCount(string time);
        void DeleteOrder(Bill_order order);
    }
}
