/*
 * Deletes orders by id. For each id it loads the Bill_order row and removes that order's print
 * folder under the application directory. It then deletes the order row and its Bill_orderProduct
 * rows and writes a log line. Each id has its own try block, so a failure is logged with the id
 * and the loop goes on to the next id. A null list does nothing.
 */
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.IDao;
using System.IO;
using Renrafen.CommonUtil;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.Dao
{
    public class BatchDeleteOrderDao:CommonBaseDao, IBatchDeleteOrderDao
    {
        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="orderCodeId"></param>
        public void Delete(System.Collections.Generic.IList<int> orderCodeId)
        {
            if (orderCodeId == null)
            {
                return;
            }
            foreach (var id in orderCodeId)
            {

                try
                {
                    Bill_order delOrder = this.Session.GetEntityByKey<Bill_order>(id);
                    // The order code is read before the delete so the log line can still show it.
                    // It is null when no row has this id, and the deletes below still run in that
                    // case.
                    string tempOrderCode = delOrder == null ? null : delOrder.Ordercode;
                    // 删除订单面单存储路径
                    if (delOrder != null && Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + delOrder.Ordercode))
                    {
                        Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + delOrder.Ordercode, true);
                    }
                    this.Session.DeleteByWhere<Bill_order>(" id={0}", id);
                    // Product rows are removed in a separate statement from the order row.
                    this.Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", id);
                    Renrafen.CommonUtil.Log.WriteLog("删除订单(BatchDeleteOrderDao):订单号" + tempOrderCode);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("删除订单:"+id.ToString() + " 失败!" + ex.Message);
                }
                
            }
        }
    }
}
