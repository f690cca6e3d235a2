/*
 * Reads orders, their product lines and logistics templates for batch editing of print
 * information, and writes edited orders back. Queries run on the inherited Session, except the
 * overloads that take a sysId, which first get a session for that system from SessionHelper. Order
 * lists are fetched by building an "id in (...)" filter from integer ids, and product lines are
 * fetched per order id or per order code. Logistics templates come from the shared logistics
 * template DAO, not from this session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;
using Open.Paipai.Trade;
using jalrero.OrderSaleQuery.DbEntity;
using System.Data.SqlClient;
using jalrero.OrderSaleQuery.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.OrderSaleQuery.Dao
{
    /// <summary>
    /// 订单数据访问对象
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {

        /// <summary>
        /// 获取订单信息集合
        /// </summary>
        /// <param name="orderCode">订单编号集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // A null or empty id list returns null rather than an empty list, and keeps the
            // builder below from producing an empty "in ()" filter.
            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }

            string ord = " id in (";
            foreach (int code in orderCode)
            {
                ord += code + ",";
            }
            // Example: ids [3, 7] leave " id in (3,7," after the loop; trimming the last comma and
            // appending ") " gives " id in (3,7) ".
            ord = ord.TrimEnd(',') + ") ";
            return Session.GetEntityListByWhere<Bill_order>(ord);
        }

        /// <summary>
        /// 获取订单商品信息集合
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Same filter as GetOrderProductList, but the id is passed in an object array together
            // with a one-element string array naming productName.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }


        /// <summary>
        /// 获取订单商品信息集合
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", orderId);
        }


        /// <summary>
        /// 根据订单Code获取订单信息集合
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            // The order code sits between single quotes in the filter because it is a string,
            // unlike the numeric order id.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new string[] { "productName" });
        }

        /// <summary>
        /// 获取物流公司模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            // Only templates with del=0 are returned, and a new shared DAO instance is created on
            // each call.
            return dao.GetSysShipTemplatesList(" del=0");
        }
        /// <summary>
        /// 批量修改订单
        /// </summary>
        /// <param name="billOrders">订单集合</param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }

            // Orders are written back by key one at a time with no error handling, so an exception
            // stops the updates for the orders after it.
            foreach (Bill_order order in billOrders)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }


        /// <summary>
        /// 获取订单信息集合
        /// </summary>
        /// <param name="orderCode">订单编号集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode)
        {
            // Unlike the overload without sysId, the query runs on the session chosen by sysId
            // rather than the inherited Session.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }

            // Builds the same id filter as the other GetBillOrders overload.
            string ord = " id in (";
            foreach (int code in orderCode)
            {
                ord += code + ",";
            }
            ord = ord.TrimEnd(',') + ") ";
            return session.GetEntityListByWhere<Bill_order>(ord);
        }

        /// <summary>
        /// 获取订单商品信息集合
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int sysId, int orderId)
        {
            // Same query as GetBillOrderProduct(int), but on the session chosen by sysId.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            return session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }
    }
}
