/*
 * Finds orders traded before a given time, optionally limited to one shop, and deletes them one at
 * a time. The count query and the paged query build the same filter, so the count matches the rows
 * the pages walk through. DeleteOrder removes the order's picture folder, then its product rows,
 * then the order row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Dao
{
    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <returns></returns>
        /// <param name="time">订单时间</param>
        /// <param name="shopid">店铺id</param>
        ///<param name="page">页数</param>
        public IList<Bill_order> GetOrderList(string time, int shopid, int page)
        {
            string where = string.Empty;
            // A shopid of zero or below drops the shop filter, so every shop's orders match; for
            // example, shopid 3 gives "shopId=3 and TradeTime<'…'", while shopid 0 gives only the
            // TradeTime condition.
            if (shopid > 0)
            {
                where += "shopId=" + shopid + " and ";
            }
            where += "TradeTime<'" + EscapeSql(time) + "'";
            // Only the id and ordercode columns are requested, which covers what DeleteOrder
            // reads; page is passed through with a page size of 5000.
            return Session.GetEntityListByWhere<Bill_order>(where, new object[0], new string[]{"id","ordercode"}, page, 5000);
        }

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <returns></returns>
        /// <param name="time">订单时间</param>
        /// <param name="shopid">店铺id</param>
        public int GetOrderListCount(string time, int shopid)
        {
            // Same filter as GetOrderList, wrapped in a COUNT over bill_order.
            string where = "select Count(id) from bill_order where ";
            if (shopid > 0)
            {
                where += "shopId=" + shopid + " and ";
            }
            where += "TradeTime<'" + EscapeSql(time) + "'";
            return Session.ExecuteScalarToInt(where);
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public void DeleteOrder(Bill_order order)
        {
            // Failures in the folder or row deletes are logged and not rethrown.
            try
            {
                //删除电子面单图片
                if (order != null && System.IO.Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode))
                {
                    System.IO.Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode, true);
                }
                //删除订单
                Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", order.Id);
                Session.DeleteByKey<Bill_order>(order);
            }
            catch (Exception e)
            {
                Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + e.Message);
            }
            return;
        }
    }
}
