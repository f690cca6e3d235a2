// ChoosePrinterAndTmpDao: the dao of the delivery-note printer and template chooser (no part of this tool holds it), after the Kuaishou tool's
// copy (projects/jalrero.KSOrderPrint): the shown delivery-note templates of the order module, and the orders' delivery-note printed state.
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.VPHOrderPrint.Dao
{
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao
    {
        /// <summary>
        /// 显示的、未删除的发货单模板
        /// </summary>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");
        }

        /// <summary>
        /// 订单记为发货单已打印（只改打印状态与打印时间）
        /// </summary>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders ?? new List<Bill_order>())
            {
                Bill_order saved = Session.GetEntityByKey<Bill_order>(order.Id);
                if (saved == null)
                {
                    continue;
                }
                saved.Isdeliveryprinted = 1;
                saved.Deliveryprinttime = DateTime.Now;
                saved.Deliveryprintno = order.Deliveryprintno;
                try
                {
                    Session.UpdateByKey(saved);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("修改 " + order.Ordercode + " 失败! " + ex.Message);
                }
            }
        }
    }
}
