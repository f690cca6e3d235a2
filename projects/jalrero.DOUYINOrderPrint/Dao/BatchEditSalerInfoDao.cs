/*
 * Reads what a batch edit of seller information needs: orders by a list of ids, the product names
 * of one order, and a delivery address by its id. Nothing in this class writes.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil;
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 批量修改订单商家信息
    /// </summary>
    public class BatchEditSalerInfoDao : CommonBaseDao, IBatchEditSalerInfoDao, IDaoBase
    {
        /// <summary>
        /// 根据订单ID集合，获取订单
        /// </summary>
        /// <param name="orderCodeId">订单ID集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                // A null or empty list returns null rather than an empty list.
                return null;
            }

            string strWhere = " id in (";

            foreach (var item in orderCodeId)
            {
                strWhere += item + ",";
            }
            // For example, ids 3 and 7 give " id in (3,7)". Unlike the print-info query there is
            // no state filter, so orders in every state are returned.
            strWhere = strWhere.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }

        /// <summary>
        /// 根据订单ID，获取订单明细
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Only the productName column is requested for the order's lines.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// 根据地址，获取商家信息
        /// </summary>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            // Returns the first delivery address whose id matches.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", new object[] { addressId });
        }
    }
}
