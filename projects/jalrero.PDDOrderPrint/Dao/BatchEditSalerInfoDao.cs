/*
 * Loads orders by id, with their products and a delivery address, for batch edits of sender
 * information.
 */
namespace jalrero.PDDOrderPrint.Dao
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.IDao;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao, IDaoBase
    {
        /// <summary>
        /// Builds " id in (...)" from the ids with no state filter, unlike the print-info version.
        /// Null or empty input returns null.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if ((orderCodeId == null) || (orderCodeId.Count < 1))
            {
                return null;
            }
            string whereStr = " id in (";
            foreach (int num in orderCodeId)
            {
                whereStr = whereStr + num.ToString() + ",";
            }
            whereStr = whereStr.TrimEnd(new char[] { ',' }) + ")";
            return base.Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return base.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// Returns the first delivery address whose id matches addressId.
        /// </summary>
        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            return base.Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", new object[] { addressId });
        }
    }
}
