/*
 * Reads order data for batch editing of seller information: orders for a list of ids, one order's
 * product lines, and one delivery address by id. All of it goes through the inherited Session.
 */
using System;
using System.Collections.Generic;

using jalrero.BELTETRAOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.BELTETRAOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.BELTETRAOrderPrint.Dao
{
    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null.
            if (orderCodeId == null || orderCodeId.Count < 1)
                return null;

            // Builds the IN clause by concatenating the ids. For example, ids 3 and 7 give " id in
            // (3,7)" after TrimEnd drops the trailing comma.
            string whereString = " id in (";
            foreach (int i in orderCodeId)
            {
                whereString += i + ",";
            }
            whereString = whereString.TrimEnd(',') + ")";

            // No parameter array is passed because the ids are already written into the where
            // text.
            return Session.GetEntityListByWhere<Bill_order>(whereString, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // The order id is bound through the {0} placeholder. The extra string array passes
            // productName to the query.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", addressId);
        }
    }
}
