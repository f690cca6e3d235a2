/*
 * Deletes orders one id at a time: for each id it looks the order up, removes that order's image
 * folder under the application directory if it exists, then deletes the order row and its product
 * rows. Any failure for one id is logged with that id and the loop goes on, so a batch can end
 * partly done.
 */
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.Dao
{
    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderDao : CommonBaseDao,IBatchDeleteOrderDao
    {
        public void Delete(System.Collections.Generic.IList<int> orderCodeId)
        {
            // A null list returns at once; an empty list just skips the loop.
            if (orderCodeId == null)
            {
                return;
            }
            foreach (int item in orderCodeId)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item, "orderCode");
                    // When no order is found, no folder is touched, but the row deletes below
                    // still run for that id.
                    if (order != null)
                    {
                        // The order code names the folder under pic\IxvonexOrderPrint. The folder
                        // is removed before the rows, so a later delete failure leaves rows
                        // without images.
                        if (System.IO.Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode))
                        {
                            System.IO.Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode, true);
                        }
                    }
                    Session.DeleteByWhere<Bill_order>(" id={0}", item);
                    // Product rows are deleted after the order row and keyed by the same id, so if
                    // the first delete throws, the product rows stay.
                    Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", item);
                }
                catch (Exception e)
                {
                    Log.WriteLog("删除订单:" + item.ToString() + " 失败!" + e.Message);
                }
            }
        }
    }
}
