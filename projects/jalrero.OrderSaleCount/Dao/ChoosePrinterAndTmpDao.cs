/*
 * Lists usable invoice templates and marks a batch of orders as delivery-printed. Each order is
 * stamped with the current time and then saved one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using System.Collections;

namespace jalrero.OrderSaleCount.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            InvoiceTmpDao dao = new InvoiceTmpDao();
            // Only templates with del=0 and show=1 are returned.
            return dao.GetAllInvoiceTem("del=0 and show=1");
        }

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in billOrders)
            {
                // Each order is changed in memory before its save. An order whose update fails
                // still carries the printed flag and time in the caller's list.
                order.Isdeliveryprinted = 1;
                order.Deliveryprinttime = DateTime.Now;
                try
                {
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {
                    // A failed order is logged by its order code, and the loop goes on with the
                    // rest.
                    Open.Paipai.Util.Log.WriteLog("修改 " + order.Ordercode + " 失败! " + e.Message);
                }
            }
        }
    }
}
