/*
 * Finds orders placed before a given time, optionally for one shop, and deletes each one along
 * with its preview snapshot folder and its product rows. GetOrderList loads only the id and order
 * code columns, which is all DeleteOrder needs to build the folder path and run both deletes.
 */
using System;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.IO;

namespace jalrero.YHDOrderPrint.Dao
{
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            string where = string.Empty;
            // A shopid of zero or less adds no shop filter, so old orders from every shop are
            // returned.
            if (shopid > 0)
            {
                where += "shopId=" + shopid + " and ";
            }
            where += "TradeTime<{0}";
            // The time goes in as the parameter for {0}, while the shop id is written directly
            // into the text.
            return Session.GetEntityListByWhere<Bill_order>(where, new object[] { time },new string[] { "id", "ordercode" });
        }

        public void DeleteOrder(Bill_order order)
        { 
            // Product rows are deleted before the order row they belong to. Any failure in the
            // folder delete or in either database delete is logged with the order code and does
            // not reach the caller.
            try
            {
                //删除 生成的预览快照图片
                if (null != order && Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode))
                {
                    // The true argument removes the folder together with all files and subfolders
                    // in it.
                    Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode,true);
                }

                //删除商品数据
                Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { order.Id });
                //删除订单数据
                Session.DeleteByKey<Bill_order>(order);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + ex.Message);
            }
        }
    }
}
