/*
 * Reads, updates and looks up bill_order rows for batch shipping. Order ids are gathered into
 * groups of ten, and each group becomes one id-in query whose rows BillOder appends to a shared
 * result list, logging and swallowing query errors. Logistics fields are written back either row
 * by row with no transaction, or for a single order inside a transaction that uses hand-built SQL
 * on MySQL and UpdateByKey elsewhere. Single orders and products are also looked up by logistics
 * number or order id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao, IDaoBase
    {
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            // i counts the ids in the current group, and eqlId holds them as a comma-separated
            // list with a trailing comma that TrimEnd removes; listOrderId must not be null
            // because the foreach reads it directly.
            int i =0;
             StringBuilder eqlId = new StringBuilder();
             string eql = string.Empty;
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (int Id in listOrderId)
            {
                eqlId.AppendFormat("{0},", Id);
                i++;
                // Every tenth id flushes a query and resets the group, so 23 ids give groups of 10
                // and 10 here, and the last 3 are handled after the loop.
                if (i == 10)
                {
                    eql = "id  in(" + eqlId.ToString().TrimEnd(',') + ")";
                    BillOder(eql,orders);
                    eql = string.Empty;
                    eqlId = new StringBuilder();
                    i = 0;
                }
            }
            // Handles the last partial group; when the count is a multiple of ten, or the list is
            // empty, i is 0 and no extra query runs.
            if (i > 0&&eqlId.Length>0)
            {
                 eql = "id in(" + eqlId.ToString().TrimEnd(',') + ")";
                BillOder(eql,orders);
            }
            return orders;
        }
        /// <summary>
        /// Appends the matching rows to orders in place. A failed query is only logged, so the
        /// caller gets the rows from the other groups with no sign that one group is missing.
        /// </summary>
        private void BillOder(string strWhere, IList<Bill_order> orders)
        {
            try
            {
                IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(strWhere);
                if (orderlist!=null&&orderlist.Count>0)
                {
                    foreach (Bill_order order in orderlist)
                    {
                        orders.Add(order);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// Runs one statement per order, each through a new Session and with no shared transaction,
        /// so an exception part way through leaves the earlier rows already updated.
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
             string eql=string.Empty;
             foreach (var item in billOrders)
             {
                 // logisticsNo is written only when the order carries one, so an empty number
                 // leaves the stored value unchanged.
                 if (!string.IsNullOrEmpty(item.Logisticsno))
                 {
                     eql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}",EscapeSql(item.Logisticscompany),item.Logisticscompanyid,EscapeSql(item.Logisticsno),item.Id);
                 }
                 else
                 {
                     eql=string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}", EscapeSql(item.Logisticscompany),item.Logisticscompanyid,item.Id);
                 }
                 Session.ExecuteNonQuery(eql);
             }
        }

        public void UpdateOrder(Bill_order order)
        {
            // Held in a local so that BeginTransaction, the update, Commit and the Rollback in the
            // catch all use one Session instance.
            Session session = base.Session;
            try
            {
                // On MySQL a hand-built statement sets the logistics fields, state, modifyTime and
                // deliverytime; on other databases UpdateByKey writes the whole entity.
                if (AppConfig.DbType == DbTypeEnum.MySql)
                {
                    session.BeginTransaction();
                    string sql = string.Empty;
                    // With no company name, logisticscompany is left out of the SET list, so its
                    // stored value is kept.
                    if (String.IsNullOrEmpty(order.Logisticscompany))
                    {
                         // Deliverytime is formatted with the invariant culture, while Modifytime
                         // uses the same pattern with the current culture.
                         sql = "update bill_order set logisticsCompanyId=" +order.Logisticscompanyid.ToString()+",logisticsNo='" + EscapeSql(order.Logisticsno) + "',state=" + order.State.ToString() + ",modifyTime='" + order.Modifytime.ToString("yyyy-MM-dd HH:mm:ss") + "',deliverytime='"+string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", order.Deliverytime)+"' where id=" + order.Id.ToString();
                    }
                    else
                    {
                        sql = "update bill_order set logisticscompany='"+EscapeSql(order.Logisticscompany)+"',logisticsCompanyId=" + order.Logisticscompanyid.ToString() + ",logisticsNo='" + EscapeSql(order.Logisticsno) + "',state=" + order.State.ToString() + ",modifyTime='" + order.Modifytime.ToString("yyyy-MM-dd HH:mm:ss") + "',deliverytime='" + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", order.Deliverytime) + "' where id=" + order.Id.ToString();
                    }
                    session.ExecuteNonQuery(sql);
                    session.Commit();
                }
                else
                {
                    session.BeginTransaction();
                    session.UpdateByKey<Bill_order>(order);
                    session.Commit();
                }
            }
            catch (Exception exception)
            {
                // Errors are rolled back, logged and thrown on, so the caller sees the update failed.
                session.Rollback();
                Log.WriteLog(exception);
                throw;
            }
        }

        /// <summary>
        /// The number is passed as a parameter and rows flagged isdelete are skipped, so every live
        /// order that shares the number is returned.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return base.Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete=0", new object[] { logisticNo });
        }
        /// <summary>
        /// Returns a single product row for the order, even when the order has several.
        /// </summary>
        public Bill_orderProduct GetOrderProduct(int id)
        {
            return Session.GetFristEntityByWhere<Bill_orderProduct>("bill_order_id={0}", new object[] { id });
        }
    }
}
