/*
 * Loads orders by id together with their product lines, and looks up one delivery address by id,
 * for batch editing of seller information.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao
    {
        #region IBatchEditSalerInfoDao 成员

        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // Null or empty input returns null. Unlike the print-info query, no state filter is
            // appended, so ids 3 and 7 give ' id in (3,7)' and orders in any state are returned.
            if (orderCodeId==null||orderCodeId.Count<1)
            {
                return null;
            }
            string whereStr = " id in (";
            foreach (int str in orderCodeId)
            {
                whereStr += str + ",";
            }
            whereStr = whereStr.TrimEnd(',') + ")";
			return Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
			return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            // Only the first row whose id matches addressId is returned.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", new object[] { addressId });
        }

        #endregion
	}
}
