/*
 * Supplies data for editing print information on a batch of orders. It loads the selected orders,
 * limited to state 0 or 1, and reads product rows by order id or by order code. It lists ship
 * templates with del=0 through ShipTemplateDao and writes edited orders back with one update per
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

namespace jalrero.OrderPrint.Dao
{
    public class BatchEditPrintInfoDao:CommonBaseDao,IBatchEditPrintInfoDao
    {
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // Null or empty input returns null rather than an empty list, so callers must check
            // for null.
            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }
            // The integer ids are written straight into the SQL text; for example, [4, 9] becomes
            // " id in (4,9) and (state=0 or state=1) ".
            string where = " id in (";
            foreach (int code in orderCode)
            {
                where += code + ",";
            }
            where = where.TrimEnd(',') + ") and (state=0 or state=1) ";
            return Session.GetEntityListByWhere<Bill_order>(where);
        }
        /// <summary>
        /// 获取订单商品详细信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Only productName is selected; GetOrderProductList below returns the full rows for
            // the same order.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// 获取订单商品详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", orderId);
        }

        /// <summary>
        /// 根据订单编号获取订单商品信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            // Same product-name lookup, keyed by order code instead of order id; the placeholder
            // sits inside quotes in the filter.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new string[] { "productName" });
        }

        /// <summary>
        /// 获取物流公司
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            // Delegates to ShipTemplateDao with the filter del=0.
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetSysShipTemplatesList(" del=0");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            // Each order is updated separately by key, so an exception from one update stops the
            // loop and leaves earlier updates in place.
            foreach (Bill_order order in billOrders)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }
    }
}
