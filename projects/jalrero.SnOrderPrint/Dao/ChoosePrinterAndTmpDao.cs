/*
 * Supplies invoice templates for printer selection and marks orders as delivery-printed.
 * UpdateOrders reloads each order by id, sets the printed flag and print time, and saves it. A
 * failed save is logged and the loop continues with the next order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SnOrderPrint.IDao;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using jalrero.SnOrderPrint.DbEntity;
using Open.Paipai.Util;


namespace jalrero.SnOrderPrint.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            // Only templates with del=0 and show=1 are returned.
            return new InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");
        }

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // A null or empty list returns without touching the database.
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            Bill_order order;
            foreach (Bill_order model in billOrders)
           {
               // The order is reloaded by id so only the two print fields change, not other fields
               // on the caller's copy. The reload sits outside the try, so only exceptions from
               // the save are caught and logged.
               order = Session.GetEntityByKey<Bill_order>(model.Id);
               order.Isdeliveryprinted = 1;
               order.Deliveryprinttime = DateTime.Now;
               try
               {
                   Session.UpdateByKey(order);
               }   
               catch (Exception e)
               {
                   Log.WriteLog("修改 "+model.Ordercode+" 失败! "+ e.Message);
               }
            }
        }
    }
}
