/*
 * Deletes orders by id, one at a time. For each id it loads the order and removes the picture
 * folder named after its order code under the application directory. It then deletes the order row
 * and that order's product rows. A failure on one id is logged and the loop moves on to the next
 * id.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Dao
{
    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderDao : CommonBaseDao,IBatchDeleteOrderDao
    {
        /// <summary>
        /// 删除筛选出来的订单
        /// </summary>
        /// <param name="orderCodeId"></param>
        public void Delete(IList<int> orderCodeId)
        {
            // A null list deletes nothing, and an empty list just skips the loop.
            if (orderCodeId == null)
            {
                return;
            }
            foreach (int orderId in orderCodeId)
            {
                try
                {
                    //删除电子面单图片
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                    // The folder is named after the order code, so the order must be loaded first;
                    // a missing order skips the folder step, but the row deletes below still run
                    // by id.
                    if (order != null && System.IO.Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\OrderPrint\\" + order.Ordercode))
                    {
                        System.IO.Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\OrderPrint\\" + order.Ordercode, true);
                    }
                    //删除订单
                    Session.DeleteByWhere<Bill_order>(" id={0}", orderId);
                    Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", orderId);

                }
                catch (Exception e)
                {
                    // Errors are logged and swallowed, so callers get no signal of which ids
                    // failed.
                    Log.WriteLog("删除订单:" + orderId.ToString() + " 失败!" + e.Message);
                }
            }
        }
    }
}
