/*
 * Loads orders and their product lines for batch-editing seller info. Each query goes through
 * either the inherited Session or a session looked up by sysId. The id-list overloads build an "id
 * in (...)" clause from integer ids, so the where text holds only digits and commas. A null or
 * empty list returns null before any query runs. Product lines are fetched per order id by
 * bill_order_id, with "productName" passed as an extra argument next to the parameter array.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.Common;
using jalrero.Tool;

namespace jalrero.OrderSaleQuery.Dao
{
    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            string wherehql = " id in (";
            foreach (var item in orderCodeId)
            {
                wherehql += item + ",";
            }
            // The loop leaves a trailing comma, which TrimEnd removes before the bracket is
            // closed; for example, ids [5, 9] build " id in (5,9," and end as " id in (5,9)".
            wherehql = wherehql.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(wherehql);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            // Returns the first address row whose id matches the given addressId.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", addressId);
        }

        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCodeId)
        {
            // The session is resolved before the null/empty check, so the sysId lookup still
            // happens when the method returns null.
            Session solve = SessionHelper.GetSessionBySysId(sysId);

            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            string wherehql = " id in (";
            foreach (var item in orderCodeId)
            {
                wherehql += item + ",";
            }
            wherehql = wherehql.TrimEnd(',') + ")";
            return solve.GetEntityListByWhere<Bill_order>(wherehql);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int sysId, int orderId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            return solve.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }
    }
}
