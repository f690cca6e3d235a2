/*
 * Loads orders, their products and a delivery address for batch editing of seller information.
 * Each method runs one query through the session and returns the entities as loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Dao
{
    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null.
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            // For ids 3 and 7 the loop builds " id in (3,7,", and the trailing comma is trimmed to
            // give " id in (3,7)".
            string strWhere = " id in (";
            foreach (int id in orderCodeId)
            {
                strWhere += id + ",";
            }
            strWhere = strWhere.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Products are matched on the bill_order_id column, so they belong to the given order.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", addressId);
        }
    }
}
