/*
 * Serves batch shipping. It loads orders by id in groups of ten, writes the logistics company and
 * tracking number back with hand-built update statements, and looks up orders, product lines and
 * stored tracking numbers by order code or tracking number. GetBillOrder passes each group to
 * BillOder, which appends the results to one shared list. A failed group is logged and skipped
 * while the other groups still come back. The updates run one statement per order with no
 * transaction.
 */
using System;
using System.Text;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil.DataEngine;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 批量发货Dao
    /// </summary>
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao, IDaoBase
    {
        /// <summary>
        /// 根据OrderId集合获取订单集合
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            // Counts the ids in the current group and resets to 0 after every tenth id.
            int limiteIndex = 0;
            StringBuilder builderStr = new StringBuilder();
            string strWhere = string.Empty;
            IList<Bill_order> cbills = new List<Bill_order>();
            // A null list throws here, because this method does not check for null.
            foreach (var item in listOrderId)
            {
                builderStr.AppendFormat("{0},", item);
                limiteIndex++;
                // For example, 23 ids produce three queries: 10 ids, 10 ids, and then 3 ids after
                // the loop.
                if (limiteIndex == 10)
                {
                    strWhere = "id  in(" + builderStr.ToString().TrimEnd(',') + ")";
                    BillOder(strWhere, cbills);
                    strWhere = string.Empty;
                    // A fresh builder starts the next group so that ids already queried are not
                    // repeated.
                    builderStr = new StringBuilder();
                    limiteIndex = 0;
                }
            }

            // Handles the remainder when the count is not a multiple of ten. An empty list sends
            // no query and returns an empty list.
            if (limiteIndex > 0 && builderStr.Length > 0)
            {
                strWhere = "id in(" + builderStr.ToString().TrimEnd(',') + ")";
                BillOder(strWhere, cbills);
            }
            return cbills;
        }

        /// <summary>
        /// 批量查询
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orders"></param>
        private void BillOder(string strWhere, IList<Bill_order> orders)
        {
            try
            {

                IList<Bill_order> getOrders = Session.GetEntityListByWhere<Bill_order>(strWhere);

                // Results are appended group by group to the caller's list, which is shared across
                // all groups.
                if (getOrders != null && getOrders.Count > 0)
                {
                    foreach (var item in getOrders)
                    {
                        orders.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so orders from this group simply do not
                // appear in the result.
                Log.WriteLog(e);
            }
        }

        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string sql = string.Empty;
            foreach (var item in billOrders)
            {
                // With a tracking number, the row gets the company, company id and number. Without
                // one, only the two company fields change and any stored number is kept.
                if (!string.IsNullOrEmpty(item.Logisticsno))
                {
                    // Text values go through EscapeSql, while the numeric company id and order id
                    // are formatted in directly.
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}",
                        EscapeSql(item.Logisticscompany), item.Logisticscompanyid, EscapeSql(item.Logisticsno), item.Id);
                }
                else
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}",
                                   EscapeSql(item.Logisticscompany), item.Logisticscompanyid, item.Id);
                }
                // Each order runs as its own statement with no transaction, so a failure midway
                // leaves the earlier rows updated.
                Session.ExecuteNonQuery(sql);
            }
        }


        

        /// <summary>
        /// 更新某订单信息
        /// </summary>
        /// <param name="order"></param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        #region 通过快递单号查询本地订单信息

        /// <summary>
        /// 通过快递单号查询本地订单信息
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Rows with isdelete set are excluded. A list is returned because several orders can
            // carry the same tracking number.
            return Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete=0", logisticNo);
        }

        #endregion

        /// <summary>
        /// 获取默认快递单号
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="logisticsNo"></param>
        /// <returns></returns>
        public string GetLogisticNo(string orderCode,string logisticsNo)
        {
            // Reads the logisticsNo column of the bill_LogisticsNoCount row whose orderCode equals
            // the given order code.
            return Session.ExecuteScalarToString("select logisticsNo from bill_LogisticsNoCount where orderCode={0}", new object[] { orderCode });
        }

        /// <summary>
        /// 获取拆单父类订单实体
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public string GetSpilitOrderCode(string orderCode)
        {
            // The result equals the argument whenever a bill_LogisticsNoCount row with that order
            // code exists.
            return Session.ExecuteScalarToString("select orderCode from bill_LogisticsNoCount where orderCode={0}", new object[] { orderCode });
        }


        /// <summary>
        /// 获取拆单子类订单实体
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetChlidOrderCode(string orderCode)
        {
            // Product lines are matched by their orderCode column rather than by bill_order_id, as
            // GetOrderProduct below also does.
            return Session.GetEntityListByWhere<Bill_orderProduct>("orderCode={0}", new object[] { orderCode });
        }

        /// <summary>
        /// 订单集合
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_order>("orderCode={0}", new object[] { orderCode });
        }

        /// <summary>
        /// 订单商品列表
        /// </summary>
        /// <param name="OrderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("orderCode={0}", new object[] { OrderCode });
        }
    }
}
