// BatchDeleteOrderListDao: the orders of 删除历史订单 (a shop's orders traded before a time) and their deletion; no part of this tool holds
// it: the Douyin tool's (part 114) in this namespace, the shop and time given as parameters.
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.Dao
{
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 一次最多取5000条（订单编号、id、网店）；网店为0时取所有网店的订单
        /// </summary>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            if (shopid > 0)
            {
                return Session.GetEntityListByWhere<Bill_order>("shopId={0} and TradeTime<{1}", new object[] { shopid, time }, new string[] { "Ordercode", "id", "shopId" }, 1, 5000, true);
            }
            return Session.GetEntityListByWhere<Bill_order>("TradeTime<{0}", new object[] { time }, new string[] { "Ordercode", "id", "shopId" }, 1, 5000, true);
        }

        public int GetOrderListCount(string time, int shopid)
        {
            if (shopid > 0)
            {
                return Session.ExecuteScalarToInt("select Count(id) from bill_order where shopId={0} and TradeTime<{1}", shopid, time);
            }
            return Session.ExecuteScalarToInt("select Count(id) from bill_order where TradeTime<{0}", time);
        }

        /// <summary>
        /// 删除订单及其商品
        /// </summary>
        public void DeleteOrder(Bill_order order)
        {
            try
            {
                Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", order.Id);
                Session.DeleteByKey<Bill_order>(order);
            }
            catch (Exception e)
            {
                Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + e.Message);
            }
        }
    }
}
