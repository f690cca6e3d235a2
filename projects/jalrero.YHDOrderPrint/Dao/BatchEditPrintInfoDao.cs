/*
 * Supports bulk editing of consignee data on shipping orders. It loads the selected orders and
 * their product lines through Session, lists shipping templates from the shared OrderCommon
 * template DAO, and writes the edited orders back one by one by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using Renrafen.DataUtil;
using jalrero.YHDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 批量修改收货人信息
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, YHDOrderPrint.IDao.IBatchEditPrintInfoDao
    {
        /// <summary>
        /// 获取多张发货单bill_order
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null.
            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }

            // Builds an IN clause from the ids; for ids 3 and 7 the final text is " id in (3,7)
            // and (state=0 or state=1) ".
            String lwhere = " id in (";
            foreach (var id in orderCode)
            {
                lwhere += id + ",";
            }

            // TrimEnd drops the trailing comma, and the state filter means only orders in state 0
            // or 1 are returned.
            lwhere = lwhere.TrimEnd(',') + ") and (state=0 or state=1) ";
            return Session.GetEntityListByWhere<Bill_order>(lwhere, null);
        }

        /// <summary>
        /// 获取订单对应的产品
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Unlike GetOrderProductList, this overload also passes the field name "productName"
            // to the query.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new[] { "productName" });
        }
        /// <summary>
        /// 获取订单对应的产品
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", orderId);
        }
        /// <summary>
        /// 获取订单对应的产品
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            // Same lookup as the int overload, but matched on the order code text, which the where
            // clause wraps in quotes.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new[] { "productName" });
        }

        /// <summary>
        /// 获取全部的物流模板
        /// </summary>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The filter del=0 is handed to the shared template DAO.
            return dao.GetSysShipTemplatesList(" del=0");
        }

        /// <summary>
        /// 批量修改发货单收货人信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            // A null or empty list does nothing.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            foreach (var order in billOrders)
            {
                // Each order is updated separately by its key; an exception stops the loop at that
                // order.
                Session.UpdateByKey(order);
            }
        }
    }
}
