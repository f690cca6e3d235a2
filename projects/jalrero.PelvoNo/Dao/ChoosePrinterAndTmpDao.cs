/*
 * Data access for the print step: it loads the delivery-invoice templates that can be chosen and
 * marks a batch of orders as delivery-printed.
 */
using System;
using System.Collections.Generic;
using jalrero.PelvoNo.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;

namespace jalrero.PelvoNo.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {
        #region 获取所有发货单
        /// <summary>
        ///获取所有发货单
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            // Only template rows with del=0 and show=1 are returned.
            return new InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");
        }
        #endregion

        #region 修改打印状态

        /// <summary>
        /// 修改打印状态
        /// </summary>
        /// <param name="billOrders"></param>
        /// <returns></returns>
        public void UpdateOrders(IList<DbEntity.Bill_order> billOrders)
        {
            // A null or empty batch does nothing.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }

            foreach (var item in billOrders)
            {
                // Each order is read again by its Id, so only the print flag and print time change
                // on the stored row. The objects passed in are left as they are, and each order
                // gets its own DateTime.Now stamp.
                var order = Session.GetEntityByKey<DbEntity.Bill_order>(item.Id);
                order.Isdeliveryprinted = 1;
                order.Deliveryprinttime = DateTime.Now;
                // A failed update is logged with the order code, and the loop goes on to the next
                // order.
                try
                {
                    //订单状态改变为已打印
                    Session.UpdateByKey<DbEntity.Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Open.Paipai.Util.Log.WriteLog("修改 " + item.Ordercode + " 失败! " + ex.Message);
                }
            }
        }
        #endregion
    }
}
