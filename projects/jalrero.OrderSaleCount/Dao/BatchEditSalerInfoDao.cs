/*
 * Reads orders, their product lines and delivery addresses through the shared Session. Each method
 * runs one independent query and keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchEditSalerInfoDao:CommonBaseDao,IBatchEditSalerInfoDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // A null or empty id list returns null, not an empty list, so callers must check for
            // null.
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            // The ids are ints, so the filter is built by concatenation. Ids 3 and 7 give " id in
            // (3,7,", and TrimEnd plus ")" turn that into " id in (3,7)".
            string whereStr = " id in (";
            foreach (int orderId in orderCodeId)
            {
                whereStr += orderId + ",";
            }
            whereStr = whereStr.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, "productName");
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", addressId);
        }
    }
}
