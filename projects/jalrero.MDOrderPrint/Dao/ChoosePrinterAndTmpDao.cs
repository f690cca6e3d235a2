/*
 * Reads the visible, non-deleted invoice templates and marks a batch of orders as
 * delivery-printed, stamping each with the current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.MDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.MDOrderPrint.IDao;
using WIDAO;
using RenrafenCommonUtil.Data;
using jalrero.MDOrderPrint.Common;
using Jalrero.OrderCommon.DeliveryTmp.Dao;

namespace jalrero.MDOrderPrint.Dao
{
	public class ChoosePrinterAndTmpDao:CommonBaseDao,IChoosePrinterAndTmpDao
	{
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            var invoiceTmpDao = new InvoiceTmpDao();
            // The filter text is passed through as a condition, so only templates with del=0 and
            // show=1 come back.
            return invoiceTmpDao.GetAllInvoiceTem("del=0 and show=1");
        }

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // A null or empty list returns before the session is touched.
            if (billOrders == null || billOrders.Count < 1)
                return;

            Bill_order dbBillOrder=null;
            foreach (var order in billOrders)
            {
                // Each order is reloaded by Id, so only the two print fields are changed on the
                // stored row.
                dbBillOrder = Session.GetEntityByKey<Bill_order>(order.Id);
                dbBillOrder.Isdeliveryprinted = 1;
                dbBillOrder.Deliveryprinttime = DateTime.Now;
                // A failed update is logged with the order code and the loop moves on, so one bad
                // row does not stop the rest.
                try
                {
                    Session.UpdateByKey(dbBillOrder);
                }
                catch (Exception ex)
                {
                    Open.Paipai.Util.Log.WriteLog("修改 " + order.Ordercode + " 失败! " + ex.Message);
                }
            }
        }
    }
}
