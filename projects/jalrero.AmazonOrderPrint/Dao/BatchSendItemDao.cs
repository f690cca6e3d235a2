/*
 * Reads and updates Bill_order rows through the inherited Session. GetBillOrder splits the ids
 * into groups of ten and builds an "id in(...)" filter for each group. BillOder appends each
 * group's matches to one shared list, so results arrive in batch order. UpdateBillOrder sends one
 * raw update per order, quoting text through EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.DbEntity;
using Pop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataUtil;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            int count = 0;
            StringBuilder sbwhere = new StringBuilder();
            string strWhere = string.Empty;
            IList<Bill_order> orders = new List<Bill_order>();
            foreach(int id in listOrderId)
            {
                sbwhere.AppendFormat("{0},", id);

                count++;
                // Each full group of ten is queried at once. For example, 23 ids give queries of
                // 10 and 10 here, and the tail block handles the last 3.
                if (count == 10)
                {
                    strWhere = "id  in(" + sbwhere.ToString().TrimEnd(',') + ")";

                    BillOder(strWhere, orders);
                    strWhere = string.Empty;
                    sbwhere = new StringBuilder();
                    count = 0;
                }
            }

            // Queries the leftover partial group. An empty id list makes no query and returns an
            // empty list.
            if (count >0 && sbwhere.Length > 0)
            {
                strWhere = "id in(" + sbwhere.ToString().TrimEnd(',') + ")";
                BillOder(strWhere, orders);
            }
            return orders;
        }

        private void BillOder(string strWhere, IList<Bill_order> orders)
        {
            try
            {
                // A null or empty result adds nothing to the shared list.
                IList<Bill_order> listorders = Session.GetEntityListByWhere<Bill_order>(strWhere, null);
                if (listorders != null && listorders.Count > 0)
                {
                    foreach (var billorder in listorders)
                    {
                        orders.Add(billorder);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and that group's rows are left out, so the caller's list
                // can be shorter than the ids requested.
                Log.WriteLog(ex);
            }
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string strSql = string.Empty;
            foreach(Bill_order order in billOrders)
            {
                // logisticsNo is written only when non-empty, so an empty value leaves the stored
                // number unchanged.
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {
                    strSql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}", EscapeSql(order.Logisticscompany), order.Logisticscompanyid, EscapeSql(order.Logisticsno), order.Id);
                }
                else
                {
                    strSql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}", EscapeSql(order.Logisticscompany), order.Logisticscompanyid, order.Id);
                }
                Session.ExecuteNonQuery(strSql);
            }
        }

        private static string EscapeSql(object value)
        {
            // Null becomes an empty string and each single quote is doubled, so O'Neil becomes
            // O''Neil.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // logisticNo fills the {0} placeholder, and rows with isdelete equal to 1 are
            // excluded.
            return Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete<>1", logisticNo);
        }
    }
}
