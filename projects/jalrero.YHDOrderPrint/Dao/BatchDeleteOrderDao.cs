/*
 * Deletes shipping orders one id at a time. For each id it removes the order's picture folder
 * under the application directory, then the Bill_order row, then that order's Bill_orderProduct
 * rows. A failure on one id is logged and the loop moves on to the next id.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.IO;

// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 发货单批量删除
    /// </summary>
    public class BatchDeleteOrderDao : CommonBaseDao, YHDOrderPrint.IDao.IBatchDeleteOrderDao
    {
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="orderCodeId">订单id</param>
        public void Delete(IList<int> orderCodeId)
        {
            // A null list does nothing; an empty list simply runs no iterations.
            if (orderCodeId == null)
                return;
            foreach (var id in orderCodeId)
            {
                // The try sits inside the loop, so an exception for one id does not stop the
                // remaining ids from being deleted.
                try
                {
                    // The order is loaded first only to get its Ordercode, which names the picture
                    // folder; if no row is found, the folder step is skipped but both deletes
                    // still run.
                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(id);
                    if (null != billOrder && Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + billOrder.Ordercode))
                    {
                        // The true argument removes the folder together with all files and
                        // subfolders in it.
                        Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + billOrder.Ordercode, true);
                    }
                    Session.DeleteByWhere<Bill_order>(" id={0}", id);
                    // Product rows are deleted after the order row; if the order delete throws,
                    // this id's product rows are left in place.
                    Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", id);
                }
                catch(Exception ex)
                {
                    // Only the id and the exception message are logged.
                    Log.WriteLog("删除订单:"+id+" 失败!"+ex.Message);
                }
                
            }
        }
    }
}
