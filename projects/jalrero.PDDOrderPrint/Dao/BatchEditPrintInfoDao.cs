/*
 * Loads orders, their products and ship templates for batch edits of print information, and writes
 * edited orders back. GetBillOrders limits the edit to orders of state 0 or 1. Product lists are
 * fetched either by order id or by order code.
 */
namespace jalrero.PDDOrderPrint.Dao
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.IDao;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.LogisticsTmp.Dao;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao, IDaoBase
    {
        /// <summary>
        /// Builds an IN list from the ids; 3 and 7 give " id in (3,7) and (state=0 or state=1) ". A
        /// null or empty list returns null without querying.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            if ((orderCode == null) || (orderCode.Count < 1))
            {
                return null;
            }
            string whereStr = " id in (";
            foreach (int num in orderCode)
            {
                whereStr = whereStr + num.ToString() + ",";
            }
            whereStr = whereStr.TrimEnd(new char[] { ',' }) + ") and (state=0 or state=1) ";
            return base.Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return base.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// Same query as the int overload of GetBillOrderProduct, without its "productName"
        /// argument.
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return base.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId });
        }

        /// <summary>
        /// The order code is placed inside a quoted literal through the session's {0} placeholder.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProduct(string orderCode)
        {
            return base.Session.GetEntityListByWhere<Bill_orderProduct>(" orderCode='{0}'", new object[] { orderCode }, new string[] { "productName" });
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            // Returns only templates with del=0, read through a new ShipTemplateDao from the
            // common order library.
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetSysShipTemplatesList(" del=0");
        }

        /// <summary>
        /// Updates each order by key one at a time, with no transaction. A null or empty list does
        /// nothing.
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            if ((billOrders != null) && (billOrders.Count >= 1))
            {
                foreach (Bill_order order in billOrders)
                {
                    base.Session.UpdateByKey<Bill_order>(order);
                }
            }
        }
    }
}
