/*
 * Supplies the invoice print templates to choose from and marks orders whose delivery slip has
 * been printed.
 */
using System;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.YHDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.Dao;
using Open.Paipai.Util;

namespace jalrero.YHDOrderPrint.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            // Only templates with del=0 and show=1 are returned.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");
        }
         



        /// <summary>
        /// Sets the printed flag and a print time of now on each order passed in, then saves it. A
        /// failed save is logged with the order code, and the remaining orders are still processed.
        /// </summary>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            if (null == billOrders || billOrders.Count < 1) return;
            foreach (Bill_order billOrder in billOrders)
            {
                Session.GetEntityByKey<Bill_order>(billOrder.Id);
                billOrder.Isdeliveryprinted = 1;
                billOrder.Deliveryprinttime =DateTime.Now;//20140207把修改时间转为当前时间
                try
                {
                    Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("修改 " + billOrder.Ordercode + " 失败! " + ex.Message);
                }
                
            }
        }
    }
}
