/*
 * Loads orders and their product lines for batch editing of print information, lists ship
 * templates that are not deleted, and writes edited orders back. GetBillOrders turns a list of ids
 * into a where clause and keeps only orders in state 0 or 1. The product lookups filter by order
 * id or order code. UpdateBill writes the orders back by key, one at a time.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
        #region IBatchEditPrintInfoDao 成员

        /// <summary>
        /// 订单list
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null. Returning early also avoids building the clause ' id in ()'.
            if (orderCode==null||orderCode.Count<1)
            {
                return null;
            }
            string whereStr=" id in (";
            foreach (int str in orderCode)
            {
                // Each id is appended with a trailing comma, and TrimEnd below removes the last
                // one. For example, ids 5 and 9 give ' id in (5,9) and (state=0 or state=1) '.
                whereStr += str + ",";
            }
            whereStr = whereStr.TrimEnd(',') + ") and (state=0 or state=1) ";
            return Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // This is the same filter as GetOrderProductList, but productName is also passed to
            // the session query as a third argument.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId });
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new string[] { "productName" });
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Only templates with del=0 are requested from the shared ShipTemplateDao.
            string whereStr = " del=0";
            return dao.GetSysShipTemplatesList(whereStr);
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            // Null or empty input does nothing. Each order is updated separately, so an exception
            // from one update stops the loop for the remaining orders.
            if (billOrders==null||billOrders.Count<1)
            {
                return;
            }
            foreach (Bill_order item in billOrders)
            {
                Session.UpdateByKey<Bill_order>(item);
            }
        }
        #endregion
    }
}
