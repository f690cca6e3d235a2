/*
 * Backs bulk editing of orders. It loads a set of orders by id, loads each order's products with
 * only the product name, and writes an edited order back by key.
 */
using System;
using System.Collections.Generic;

using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchEditSellerNoteDao:CommonBaseDao, IBatchEditSellerNoteDao
    {
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="orderCodeId">订单ID集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // A null or empty list returns null before any query runs, so callers must handle null
            // as well as a list.
            if (orderCodeId == null || orderCodeId.Count < 1)
                return null;
            // The loop and TrimEnd turn ids [4, 9, 12] into " id in (4,9,12)". The trailing comma
            // left by the loop is removed before the closing bracket is added.
            string strWhere = " id in (";
            foreach (int item in orderCodeId)
            {
                strWhere += item+",";
            }
            strWhere = strWhere.TrimEnd(',') + ")";
           return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }
        /// <summary>
        /// 获取订单指定的商品信息
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Only the productName column is requested, for rows whose bill_order_id equals
            // orderId.
            return  Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[]{"productName"});
        }
        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="billOrder"></param>
        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey<Bill_order>(billOrder);
        }
    }
}
