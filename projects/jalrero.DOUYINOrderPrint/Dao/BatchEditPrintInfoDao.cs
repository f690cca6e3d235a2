/*
 * Supports batch edits of order print information. It loads orders by id, loads an order's product
 * lines by order id or order code, lists ship templates not marked deleted, and writes edited
 * orders back. Reads and writes are separate calls: the caller loads the orders, changes the
 * entities, then passes them to UpdateBill.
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
    /// 批量修改订单打印信息
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao, IDaoBase
    {
        /// <summary>
        /// 根据订单ID集合，获取订单
        /// </summary>
        /// <param name="orderCode">订单ID集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            if (orderCode == null || orderCode.Count < 1)
            {
                // A null or empty id list returns null rather than an empty list, so callers must
                // test for null.
                return null;
            }

            string strWhere = " id in (";

            foreach (var item in orderCode)
            {
                strWhere += item + ",";
            }
            // For example, ids 3 and 7 give " id in (3,7) and (state=0 or state=1) ", so orders in
            // any other state are left out.
            strWhere = strWhere.TrimEnd(',') + ") and (state=0 or state=1) ";
            return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }

        /// <summary>
        /// 根据订单ID，获取订单明细
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Only the productName column is requested. GetOrderProductList below loads full rows
            // for the same order.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }


        /// <summary>
        /// 根据订单ID，获取订单明细
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId });
        }

        /// <summary>
        /// 根据订单编号，获取订单明细
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            // Product lines are matched here by the orderCode column rather than by bill_order_id.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new string[] { "productName" });
        }


        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return new ShipTemplateDao().GetSysShipTemplatesList(" del=0");
        }

        public void UpdateBill(IList<Bill_order> billOrders)
        {
            // A null or empty list makes this a no-op.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }

            foreach (Bill_order item in billOrders)
            {
                // Each order is updated by its key with no transaction, so an exception stops the
                // loop and leaves the earlier orders already saved.
                Session.UpdateByKey<Bill_order>(item);
            }
        }


    }
}
