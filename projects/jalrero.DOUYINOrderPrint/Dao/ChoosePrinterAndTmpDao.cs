/*
 * Lists delivery-note templates that are visible and not deleted, and marks a batch of orders as
 * delivery-printed.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 选择打印机和模板Dao
    /// </summary>
    public class ChoosePrinterAndTmpDao : CommonBaseDao, IChoosePrinterAndTmpDao, IDaoBase
    {
        /// <summary>
        /// 获取所有的快递单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            // Only templates with del=0 and show=1 are returned.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0 and show=1");
        }

        /// <summary>
        /// 批量更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            // A null or empty list makes this a no-op.
            if (billOrders == null || billOrders.Count < 1) 
            {
                return;
            }

            foreach (Bill_order order in billOrders) 
            {
                // Each order is reloaded by id, and only the print flag and print time are set on
                // that fresh copy. Other unsaved changes on the passed entity are therefore not
                // written.
                Bill_order o = Session.GetEntityByKey<Bill_order>(order.Id);
                o.Isdeliveryprinted = 1;
                o.Deliveryprinttime = DateTime.Now;

                // An update failure is logged with the order code and the loop continues with the
                // next order. The reload above sits outside this try.
                try
                {
                    Session.UpdateByKey<Bill_order>(o);
                }
                catch (Exception e)
                {
                    Open.Paipai.Util.Log.WriteLog("修改 " + order.Ordercode + " 失败! " + e.Message);
                }
            }
        }
    }
}
