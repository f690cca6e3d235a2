/*
 * Supports sending out a batch of orders. GetBillOrder splits the ids into groups of ten and hands
 * each group to BillOder, which appends that group's results to one shared list. The update
 * methods write the logistics company and tracking number back to bill_order. GetOrderByLogisticNo
 * finds orders with isdelete=0 by tracking number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.Tool;

namespace jalrero.OrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        /// <summary>
        /// 获取订单表
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            // listCount counts the ids in the current group and orderIdSet holds them; both reset
            // after every full group of ten.
            int listCount = 0;
            StringBuilder orderIdSet = new StringBuilder();
            string where = string.Empty;
            IList<Bill_order> orders = new List<Bill_order>();

            foreach (int orderId in listOrderId)
            {
                orderIdSet.AppendFormat("{0},", orderId);
                listCount++;
                // Example: 23 ids run three queries, for ids 1–10, ids 11–20, and then the
                // leftover 3 after the loop.
                if (listCount == 10)
                {
                    where = "id  in(" + orderIdSet.ToString().TrimEnd(',') + ")";
                    // Results are appended to orders in place, so the returned list follows group
                    // order.
                    BillOder(where, orders);
                    where = string.Empty;
                    orderIdSet = new StringBuilder();
                    listCount = 0;
                }
            }
            // Sends the final partial group; when the count is an exact multiple of ten, listCount
            // is 0 and no further query runs.
            if (listCount > 0 && orderIdSet.Length > 0)
            {
                where = "id in(" + orderIdSet.ToString().TrimEnd(',') + ")";
                BillOder(where, orders);
            }
            return orders;
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orders"></param>
        private void BillOder(string strWhere, IList<Bill_order> orders)
        {
            // A failed query is logged and that group is skipped, while other groups' orders are
            // still returned, so the result can be shorter than the input.
            try
            {
                IList<Bill_order> listOrder = Session.GetEntityListByWhere<Bill_order>(strWhere);
                // A null or empty result adds nothing.
                if (listOrder != null && listOrder.Count > 0)
                {
                    foreach (Bill_order order in listOrder)
                    {
                        orders.Add(order);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return;
            }

        }

        /// <summary>
        /// 更细物流信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string sql = string.Empty;
            foreach (Bill_order order in billOrders)
            {
                // Only a non-empty tracking number is written; otherwise logisticsNo is left
                // untouched and only the company name and id change.
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {
                    // String values are quoted with their single quotes doubled by EscapeSql; the
                    // numeric id values go in unquoted.
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}", EscapeSql(order.Logisticscompany), order.Logisticscompanyid, EscapeSql(order.Logisticsno), order.Id);
                }
                else
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}", EscapeSql(order.Logisticscompany), order.Logisticscompanyid, order.Id);
                }
                // One statement runs per order, so an exception stops the loop with earlier orders
                // already updated.
                Session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 更新物流信息到订单数据库
        /// </summary>
        /// <param name="order"></param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        /// <summary>
        /// 通过物流编码找到订单对应编码的订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Only rows with isdelete=0 match.
            return Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete=0", logisticNo);
        }
    }
}
