/*
 * Reads and writes order rows. GetBillOrder turns a list of order ids into `id in(...)` filters of
 * at most ten ids each and hands every filter to BillOder, which adds that query's rows to one
 * shared result list. GetOrderByLogisticNo finds orders by logistics number and skips rows whose
 * isdelete is 1. UpdateBillOrder writes each order's logistics company, and its number when it has
 * one, with one UPDATE per order. Text values go through EscapeSql before they are placed between
 * quotes.
 */
namespace jalrero.OrderSaleQuery.Dao
{
    using jalrero.OrderSaleQuery.DbEntity;
    using jalrero.OrderSaleQuery.IDao;
    using Renrafen.CommonUtil;
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        /// <summary>
        /// Sends one query per ten ids and collects all rows in batch order. For example, 23 ids
        /// give queries of 10, 10 and 3 ids. An empty list sends no query and returns an empty
        /// list.
        /// </summary>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            int num = 0;
            StringBuilder builder = new StringBuilder();
            string strWhere = string.Empty;
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (int num2 in listOrderId)
            {
                builder.AppendFormat("{0},", num2);
                num++;
                // Flushing at ten keeps each IN list to ten ids or fewer.
                if (num == 10)
                {
                    strWhere = "id  in(" + builder.ToString().TrimEnd(new char[] { ',' }) + ")";
                    this.BillOder(strWhere, orders);
                    strWhere = string.Empty;
                    // A new builder and a zero count start the next batch, so no id is sent twice.
                    builder = new StringBuilder();
                    num = 0;
                }
            }
            // Sends the last partial batch. When the id count is an exact multiple of ten, num is
            // already 0 here, so no extra query runs.
            if ((num > 0) && (builder.Length > 0))
            {
                strWhere = "id in(" + builder.ToString().TrimEnd(new char[] { ',' }) + ")";
                this.BillOder(strWhere, orders);
            }
            return orders;
        }

        /// <summary>
        /// Appends to the list the caller passed in instead of returning one. A failing query is
        /// logged and swallowed, so the ids in that batch simply have no rows in the result.
        /// </summary>
        private void BillOder(string strWhere, IList<Bill_order> orders)
        {
            try
            {
                IList<Bill_order> entityListByWhere = base.Session.GetEntityListByWhere<Bill_order>(strWhere, null);
                if ((entityListByWhere != null) && (entityListByWhere.Count > 0))
                {
                    foreach (Bill_order order in entityListByWhere)
                    {
                        orders.Add(order);
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // The logistics number goes in as an argument instead of being joined into the filter
            // text.
            return base.Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete<>1", new object[] { logisticNo });
        }

        /// <summary>
        /// Runs each statement on its own. An exception from one order stops the loop, and the
        /// orders after it are not updated.
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string sql = string.Empty;
            foreach (Bill_order order in billOrders)
            {
                // An empty or null logistics number picks the second statement, which sets only
                // the company fields and leaves logisticsNo as it is.
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}", new object[] { EscapeSql(order.Logisticscompany), order.Logisticscompanyid, EscapeSql(order.Logisticsno), order.Id });
                }
                else
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}", EscapeSql(order.Logisticscompany), order.Logisticscompanyid, order.Id);
                }
                base.Session.ExecuteNonQuery(sql);
            }
        }

        public void UpdateOrder(Bill_order order)
        {
            base.Session.UpdateByKey<Bill_order>(order);
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien inside the literal. Null stays
        /// null, and string.Format then writes it as an empty string, which gives ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
