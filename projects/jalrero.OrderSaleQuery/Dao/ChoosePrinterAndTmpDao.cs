/*
 * Supplies invoice templates for choosing a print layout and records that delivery notes were
 * printed. Templates come from the shared invoice template DAO, while the printed flag and time
 * are written to each order through the inherited Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using DeliveryInvoiceTmpDao = Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao;

namespace jalrero.OrderSaleQuery.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {

        /// <summary>
        /// 获取所有发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            DeliveryInvoiceTmpDao dao = new DeliveryInvoiceTmpDao();
            // Only templates that are not deleted and are marked as shown are offered (del=0 and
            // show=1).
            return dao.GetAllInvoiceTem("del=0 and show=1");
        }

        /// <summary>
        /// 更新发货单信息
        /// </summary>
        /// <param name="billOrders">发货单列表</param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }

            foreach (Bill_order order in billOrders)
            {
                // The flag and time are set on the passed objects before the update, so they stay
                // set in memory even if the update below fails.
                order.Isdeliveryprinted = 1;
                order.Deliveryprinttime = DateTime.Now;
                try
                {
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception e)
                {
                    // A failing order is logged with its order code and the loop goes on to the
                    // next order.
                    Log.WriteLog("修改 " + order.Ordercode + " 失败! " + e.Message);
                }
            }
        }
    }
}
