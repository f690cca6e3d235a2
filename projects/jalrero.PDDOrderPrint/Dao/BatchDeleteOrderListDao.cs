/*
 * Lists, counts and deletes orders placed before a cutoff time, optionally limited to one shop.
 * GetOrderList and GetOrderListCount build the same where text, and DeleteOrder removes one order
 * with its product rows in a single transaction.
 */
namespace jalrero.PDDOrderPrint.Dao
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao, IDaoBase
    {
        /// <summary>
        /// Returns at most the first 0x1388 matching orders, requesting Ordercode and id, the two
        /// fields DeleteOrder reads. A shopid of 0 or less drops the shop filter; shopid 5 gives
        /// "shopId=5 and TradeTime&lt;'...'".
        /// </summary>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            string select = string.Empty;
            if (shopid > 0)
            {
                select = select + "shopId=" + shopid.ToString() + " and ";
            }
            select = select + "TradeTime<'" + EscapeSqlValue(time) + "'";
            return base.Session.GetEntityListByWhere<Bill_order>(select, new object[0], new string[] { "Ordercode", "id" }, 1, 0x1388, true);
        }

        public int GetOrderListCount(string time, int shopid)
        {
            string sql = "select Count(id) from bill_order where ";
            if (shopid > 0)
            {
                sql = sql + "shopId=" + shopid.ToString() + " and ";
            }
            sql = sql + "TradeTime<'" + EscapeSqlValue(time) + "'";
            return base.Session.ExecuteScalarToInt(sql);
        }

        public void DeleteOrder(Bill_order order)
        {
            Session session = base.Session;
            try
            {
                // Products are deleted first, then the order, inside one transaction. A failure
                // rolls back both, is logged with the order code and is not rethrown, so the
                // caller sees no error.
                session.BeginTransaction();
                string cmdText = "delete from bill_orderproduct where bill_order_id=" + order.Id.ToString() + " and ordercode='" + EscapeSqlValue(order.Ordercode) + "'";
                session.ExecuteNonQuery(cmdText);
                cmdText = "delete from bill_order where id=" + order.Id.ToString();
                session.ExecuteNonQuery(cmdText);
                session.Commit();
            }
            catch (Exception exception)
            {
                session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + exception.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes for the quoted literals above; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }
    }
}
