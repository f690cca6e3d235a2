// BatchDeleteOrderListDao: a shop's orders placed before a time (删除历史订单), read and deleted with their products; no part of this tool holds it;
// this tool's copy of the Kuaishou tool's (projects/jalrero.KSOrderPrint/Dao/BatchDeleteOrderListDao.cs), its values as parameters.
using System;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.Dao
{
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// Fetches at most one page of 5000 rows, with only order code, id and shop id filled, so
        /// callers must repeat until the list is empty. A shop id of zero or less means every shop.
        /// </summary>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return Session.GetEntityListByWhere<Bill_order>(Where(shopid), new object[] { time, shopid }, new string[] { "Ordercode", "id", "shopId" }, 1, 5000, true);
        }

        public int GetOrderListCount(string time, int shopid)
        {
            return Session.ExecuteScalarToInt("select Count(id) from bill_order where " + Where(shopid), time, shopid);
        }

        private static string Where(int shopid)
        {
            return (shopid > 0 ? "shopId={1} and " : "") + "TradeTime<{0}";
        }

        /// <summary>
        /// 删除订单（先删其商品）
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
