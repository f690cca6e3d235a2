/*
 * Loads orders in batches of ten ids and writes logistics company and tracking number back to
 * bill_order. GetBillOrder cuts the id list into groups and turns each group into an "id in(...)"
 * clause. BillOder runs that clause and appends the rows into one result list that the caller
 * owns. UpdateBillOrder builds one UPDATE per order and passes its text values through EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.Common;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchSendItemDao:CommonBaseDao,IBatchSendItemDao
    {
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            int i = 0;
            System.Text.StringBuilder strOrderId = new StringBuilder();
            string strWhere = string.Empty;
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (int id in listOrderId)
            {
                strOrderId.AppendFormat("{0},", id);
                i++;
                // Every tenth id flushes the batch. For 23 ids, queries run for ids 1–10 and
                // 11–20, and the last 3 are handled after the loop. The builder and counter are
                // reset so each clause holds only its own batch.
                if (i == 10)
                {
                    strWhere = "id in("+ strOrderId.ToString().TrimEnd(',') + ")";
                    BillOder(strWhere, orders);
                    strWhere = string.Empty;
                    strOrderId = new StringBuilder();
                    i = 0;
                }
            }
            // Runs the final partial batch. When the id count is an exact multiple of ten, i is 0
            // here and no extra query runs.
            if (i > 0 && strOrderId.Length>0)
            {
                strWhere = "id in(" + strOrderId.ToString().TrimEnd(',') + ")";
                BillOder(strWhere, orders);
            }
            return orders;
        }

        /// <summary>
        /// Appends query results into the caller's list. A failed batch is only logged, so the
        /// returned list can hold fewer orders than ids requested, and no exception reaches the
        /// caller.
        /// </summary>
        private void BillOder(string strWhere,IList<Bill_order> orders)
        {
            try
            {
                IList<Bill_order> result = Session.GetEntityListByWhere<Bill_order>(strWhere, null);
                if (result != null && result.Count > 0)
                {
                    foreach (Bill_order order in result)
                    {
                        orders.Add(order);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string sql = string.Empty;
            foreach (var billOrder in billOrders)
            {
                // logisticsNo is written only when the order carries one. Otherwise only the
                // company name and id change, and any stored tracking number stays as it is.
                if (!string.IsNullOrEmpty(billOrder.Logisticsno))
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}", EscapeSql(billOrder.Logisticscompany), billOrder.Logisticscompanyid, EscapeSql(billOrder.Logisticsno), billOrder.Id);
                }
                else
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}", EscapeSql(billOrder.Logisticscompany), billOrder.Logisticscompanyid,  billOrder.Id);
                }
                Session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// Doubles each single quote so that O'Neil becomes O''Neil inside the quoted SQL literal.
        /// Null stays null, which string.Format renders as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Orders flagged isdelete = 1 are left out of the lookup by tracking number.
            return Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete<>1", logisticNo);
        }
    }
}
