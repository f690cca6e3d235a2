// BatchDeleteOrderListDao: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/Dao/BatchDeleteOrderListDao.cs), the orders of 删除历史订单 (traded before a time,
// of all the tool's shops, as the model's shop 0) and their deletion with their goods in this tool's database, the time given as a parameter (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.Dao
{
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 一次最多取5000条（订单编号、id、网店）
        /// </summary>
        public IList<Bill_order> GetOrderList(string time)
        {
            return Session.GetEntityListByWhere<Bill_order>("TradeTime<{0}", new object[] { time }, new string[] { "Ordercode", "id", "shopId" }, 1, 5000, true);
        }

        public int GetOrderListCount(string time)
        {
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
