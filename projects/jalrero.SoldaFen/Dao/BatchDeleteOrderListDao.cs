/*
 * Finds orders traded before a given time, optionally for one shop, and deletes a given order with
 * its product rows and its print picture folder under the application directory. GetOrderList
 * returns the id and code, which DeleteOrder uses.
 */
using System;
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.SoldaFen.Dao
{
    public class BatchDeleteOrderListDao: CommonBaseDao,IBatchDeleteOrderListDao
    {
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            // With shopid 5 the filter becomes "shopId=5 and TradeTime<{0}", and {0} is filled
            // from time. A shopid of 0 or less leaves only the time condition.
            string wher = string.Empty;
            if (shopid > 0)
            {
                wher += "shopId=" + shopid + " and ";
            }
            wher += "TradeTime<{0}";

            IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>(wher, new object[] { time }, new string[] { "id", "ordercode" });
            return list;
        }

        public void DeleteOrder(Bill_order order)
        {
            try
            {
                if (order != null)
                {
                    if (Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode))
                    {
                        Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode, true);
                    }

                    // Product rows are deleted before the order row they point to. An error in any
                    // step is logged and not thrown on, so the caller gets no error.
                    Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", order.Id);
                    Session.DeleteByKey(order);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单:"+order.Ordercode+" 失败!"+ex.Message);
            }

        }
    }
}
