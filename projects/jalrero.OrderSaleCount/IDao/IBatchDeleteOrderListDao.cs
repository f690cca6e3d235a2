// IBatchDeleteOrderListDao: written from its implementer BatchDeleteOrderListDao.cs (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid, int page, int pageNo);
        void DeleteOrder(Bill_order order);
        int GetOrderListCount(string time, int shopid);
    }
}
