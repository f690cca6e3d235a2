/*
 * Supports batch cleanup of orders traded before a given time, optionally limited to one shop. It
 * counts the matching orders, pages through them loading only id and ordercode, and deletes each
 * order together with its products. GetOrderList and GetOrderListCount build the same filter, so
 * the count matches the rows the pages cover.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;

using jalrero.OrderSaleCount.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchDeleteOrderListDao:CommonBaseDao,IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 通过创建时间、店铺获取订单列表信息
        /// </summary>
        /// <param name="time">创建时间</param>
        /// <param name="shopid">店铺</param>
        /// <param name="page">页码</param>
        /// <param name="pageNo">每页多少记录</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid, int page, int pageNo)
        {
            string where = string.Empty;
            // A shopid of 0 or less leaves out the shop condition. For example, shopid 7 gives
            // "shopId=7 and TradeTime<{0}", while 0 gives just "TradeTime<{0}".
            if (shopid > 0)
            {
                where += "shopId=" + shopid + " and ";
            }
            where += "TradeTime<{0}";

            // Only the id and ordercode columns are requested, which is all DeleteOrder uses. page
            // and pageNo are passed straight through as page number and page size.
            return Session.GetEntityListByWhere<Bill_order>(where,new object[] { time },new string[] { "id","ordercode"},page,pageNo);
        }
        
        /// <summary>
        /// 删除订单及其商品
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(Bill_order order)
        {

            try
            {
                // Products are matched by order code rather than by order id, and they are removed
                // before the order row. A failure in either call is logged and not rethrown, so
                // the caller cannot tell it happened.
                Session.DeleteByWhere<Bill_orderProduct>(" ordercode={0}",order.Ordercode);
                Session.DeleteByKey<Bill_order>(order);
            }
            catch (System.Exception err)
            {
                Log.WriteLog("删除订单:"+order.Ordercode+" 失败!" + err.Message);
            }
        }
        /// <summary>
        /// 获取某一时间段的订单数量
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public int GetOrderListCount(string time, int shopid)
        {
            string strWhere = string.Empty;

            if (shopid > 0)
            {
                strWhere += "shopId=" + shopid + " and ";
            }
            strWhere += "TradeTime<{0}";
            // The count comes from loading the id column of every match and counting the list. A
            // null result counts as 0.
            IList<Bill_order> orders = Session.GetEntityListByWhere<Bill_order>(strWhere, new object[] { time }, new string[] { "id" });
            return orders == null ? 0 : orders.Count;
        }
    }
}
