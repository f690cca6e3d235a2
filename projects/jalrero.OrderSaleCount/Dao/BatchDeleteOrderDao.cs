/*
 * Deletes orders by id, one id at a time. For each id it loads the order, removes the order's
 * print-image folder if one exists, and then deletes the order row and the product rows that point
 * to it. Each id runs inside its own try block, so a failure is written to the log and the loop
 * goes on to the next id.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchDeleteOrderDao:CommonBaseDao,IBatchDeleteOrderDao
    {
        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="orderCodeId"></param>
        /// <returns></returns>
        public void Delete(IList<int> orderCodeId)
        {
           
            // A null list does nothing. An empty list skips the loop without touching the
            // database.
            if(orderCodeId==null)
                return ;
            foreach (int item in orderCodeId)
            {
                try
                {
                    //删除文件夹
                    Bill_order dbOrder = Session.GetEntityByKey<Bill_order>(item);
                    if (dbOrder != null)
                    {
                        // The folder path is the application directory plus pic\IxvonexOrderPrint\
                        // plus the order code, and the delete is recursive. If no order is found
                        // for the id, only this step is skipped and the row deletes below still
                        // run.
                        if (Directory.Exists(AppConfig.CurrentDomainDirectory + @"pic\IxvonexOrderPrint\" + dbOrder.Ordercode))
                        {
                            Directory.Delete(AppConfig.CurrentDomainDirectory + @"pic\IxvonexOrderPrint\" + dbOrder.Ordercode, true);
                        }
                    }
                
                    // These deletes sit after the folder step in the same try block. If deleting
                    // the folder throws, neither row is deleted for this id.
                    Session.DeleteByWhere<Bill_order>(" id={0}", item);
                    Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", item);
                }
                catch (System.Exception err)
                {
                    // The error message includes the failing id, and the exception is not
                    // rethrown.
                    Log.WriteLog("删除订单:" + item + " 失败!" + err.Message);
                }
            }

        }
    }
}
