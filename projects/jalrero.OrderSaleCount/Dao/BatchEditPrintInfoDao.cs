/*
 * Reads and writes order data for batch editing of print information. It loads orders from a list
 * of ids, loads an order's product lines by numeric id or by order code, fetches ship templates
 * whose del flag is 0, and writes edited orders back by key. Every query goes through the
 * inherited Session as a where fragment. The id list is written straight into the text, while a
 * single id or code fills a {0} placeholder.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
        /// <summary>
        /// 获取订单数据
        /// </summary>
        /// <param name="orderCode">订单唯一标识集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null before iterating.
            if (orderCode == null || orderCode.Count < 1)
                return null;
            string condition = " id in (";
            // Each id is appended with a trailing comma and the last comma is trimmed afterwards;
            // for ids 3 and 7 the condition becomes " id in (3,7) ".
            foreach (var oc in orderCode)
            {
                condition += oc + ",";
            }
            condition = condition.TrimEnd(',') + ") ";
            return Session.GetEntityListByWhere<Bill_order>(condition, null);
        }

        /// <summary>
        /// 获取订单对应的商品
        /// </summary>
        /// <param name="orderId">订单唯一标识</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Unlike GetOrderProductList, this passes an extra argument naming productName to the
            // query.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new[] { "productName" });
        }

        /// <summary>
        /// 获取订单对应的商品
        /// </summary>
        /// <param name="orderId">订单唯一标识</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId });
        }


        /// <summary>
        /// 获取订单对应的商品
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            // The code sits inside quotes in the fragment because it is compared as text, whereas
            // the id overloads compare a number.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new[] { "productName" });
        }
        /// <summary>
        /// 获取用户默认快递模板
        /// </summary>
        /// <returns></returns>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetSysShipTemplatesList()
        {
            // A new ShipTemplateDao is created on each call, and the filter keeps only templates
            // with del=0.
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetSysShipTemplatesList(" del=0");
        }

        /// <summary>
        /// 修改订单数据
        /// </summary>
        /// <param name="billOrders">修改的订单集合</param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            // Null or empty input does nothing; otherwise each order is updated separately by its
            // key.
            if (billOrders == null || billOrders.Count < 1)
                return;
            foreach (var b in billOrders)
            {
                Session.UpdateByKey(b);
            }
        }
    }
}
