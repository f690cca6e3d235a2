/*
 * Lists invoice templates with del=0 and show=1 through InvoiceTmpDao. It also marks the chosen
 * orders as having their delivery slip printed, stamped with the current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;

namespace jalrero.OrderPrint.Dao
{
    public class ChoosePrinterAndTmpDao:CommonBaseDao,IChoosePrinterAndTmpDao
    {
        /// <summary>
        /// 获得所有发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");

        }
        /// <summary>
        /// 更改订单状态 已发货单打印
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in billOrders)
            {
                // Reloads each order by id and changes only the two print fields, so other changes
                // on the passed-in object are not written.
                Bill_order or = Session.GetEntityByKey<Bill_order>(order.Id);
                or.Isdeliveryprinted = 1;
                or.Deliveryprinttime = System.DateTime.Now;

                try
                {
                    // A failed update is logged with the order code, and the loop continues with
                    // the next order.
                    Session.UpdateByKey(or);
                }
                catch (Exception ex)
                {
                    Open.Paipai.Util.Log.WriteLog("修改 " + order.Ordercode + " 失败! " + ex.Message);
                }
            }
        }
    }
}
