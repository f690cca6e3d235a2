/*
 * Loads orders and their product names for a batch edit of seller notes, and saves orders one at a
 * time by key. A batch is therefore written with one Update call per order.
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
    /// 批量修改订单卖家备注
    /// </summary>
    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao, IDaoBase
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

            // The trailing comma is trimmed before closing the list, so ids 3 and 7 give " id in
            // (3,7)".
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

        public void Update(Bill_order billOrder)
        {
            // Writes the order back by its id, with no transaction around it.
            Session.UpdateByKey<Bill_order>(billOrder);
        }
    }
}
