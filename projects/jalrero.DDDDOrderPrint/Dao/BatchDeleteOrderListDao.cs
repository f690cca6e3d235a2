/*
 * Builds SQL text to find, count and delete orders traded before a cutoff time, optionally limited
 * to one shop. GetOrderList and GetOrderListCount apply the same filter, so the count matches the
 * rows the list could return. The list call passes the sort columns Ordercode and id with the
 * arguments 1 and 5000. DeleteOrder removes one order and its product rows together.
 */
using System;
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.DataUtil;

namespace jalrero.DDDDOrderPrint.Dao
{
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 根据条件查询要删除的订单
        /// </summary>
        /// <param name="time">截止时间</param>
        /// <param name="shopid">店铺ID</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            string whereStr = string.Empty;
            // A shopid of zero or less adds no shop filter, so orders from every shop match.
            if (shopid > 0)
            {
                whereStr += "shopId=" + shopid + " and ";
            }
            // The cutoff is written as a quoted literal, so a value like O'Neil becomes O''Neil.
            whereStr += "TradeTime<'" + EscapeSql(time) + "'";
            return Session.GetEntityListByWhere<Bill_order>(whereStr, new object[] { }, new string[] { "Ordercode", "id" }, 1, 5000, true);
        }
        public int GetOrderListCount(string time, int shopid)
        {
            string sqlString = "select Count(id) from bill_order where "; 
            if (shopid > 0)
            {
                sqlString += "shopId=" + shopid + " and ";
            }
            sqlString += "TradeTime<'" + EscapeSql(time) + "'";
            return Session.ExecuteScalarToInt(sqlString);
        }
        
        public void DeleteOrder(Bill_order order)
        {
            Session session = Session;
            try
            {
                // Product rows are deleted before the order row in one transaction, so a failure
                // in either statement rolls back both.
                session.BeginTransaction();
                string sql = "delete from bill_orderproduct where bill_order_id=" + order.Id + " and ordercode='" + EscapeSql(order.Ordercode) + "'";
                session.ExecuteNonQuery(sql);
                sql = "delete from bill_order where id=" + order.Id;
                session.ExecuteNonQuery(sql);
                session.Commit();
            }
            catch (Exception ex)
            {
                // After rollback the exception is logged and not rethrown, so the caller cannot
                // tell a failed delete from a successful one.
                session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog("删除订单:" + order.Ordercode + " 失败!"+ex.Message);
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
