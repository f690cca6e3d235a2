/*
 * Supplies the waybill templates to pick from and marks orders as having their delivery slip
 * printed. Templates come through a separate template DAO with a fixed filter; marking reloads
 * each order by id and writes back only the printed flag and print time.
 */
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Open.Paipai.Util;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.IxvonexOrderPrint.Dao
{
    /// <summary>
    /// 选择打印机和打印模版
    /// </summary>
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {
        /// <summary>
        /// 获取所有的面单打印模板
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            // Only templates with del=0 and show=1 are returned.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");
        }
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            foreach (Bill_order bill in billOrders)
            {
                // The row is reloaded, so other changes held in the passed object are not written
                // by this update.
                Bill_order entity = Session.GetEntityByKey<Bill_order>(bill.Id);
                entity.Isdeliveryprinted = 1;
                entity.Deliveryprinttime = System.DateTime.Now;
                try
                {
                    Session.UpdateByKey<Bill_order>(entity);
                }
                catch (Exception e)
                {
                    // A failed update is logged with the order code and the loop moves to the next
                    // order.
                    Open.Paipai.Util.Log.WriteLog("修改 " + bill.Ordercode + " 失败! " + e.Message);
                }
            }
        }
    }
}
