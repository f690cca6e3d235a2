/*
 * Lists invoice templates that are visible and not deleted, and marks orders as delivery-printed
 * with the current time. UpdateOrders reloads each order by its Id and changes only the print flag
 * and print time on the reloaded copy.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using jalrero.AmazonOrderPrint.IDao;
using Open.Paipai.Util;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {
    

        /// <summary>
        /// 获取所有销售清单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            string whereStr = "del=0 and show=1";
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem(whereStr);
        }

        /// <summary>
        /// 修改订单打印状态
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // A null or empty list does nothing.
            if (billOrders==null||billOrders.Count<1)
            {
                return;
            }
            Bill_order order;
            foreach (Bill_order temp in billOrders)
            {
                // Because the order is reloaded by Id, only Isdeliveryprinted and
                // Deliveryprinttime change. Other edits made to the passed objects are not saved
                // here.
                order = Session.GetEntityByKey<Bill_order>(temp.Id);
                order.Isdeliveryprinted = 1;
                order.Deliveryprinttime = System.DateTime.Now;
                // A failed update is logged with the order code, and the loop carries on with the
                // next order, so one failure does not stop the rest of the batch.
                try
                {
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch(System.Exception ex)
                {
                    Log.WriteLog("修改 " + temp.Ordercode + " 失败! " + ex.Message);
                }
            }
        }
    }
}
