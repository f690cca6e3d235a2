/*
 * Lists the invoice templates that are visible and not deleted, and marks orders as
 * delivery-printed. The visibility column is named isShow on MySQL and show elsewhere, so the
 * filter is chosen from AppConfig.DbType before InvoiceTmpDao runs it.
 */
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class ChoosePrinterAndTmpDao:CommonBaseDao,IChoosePrinterAndTmpDao,IDaoBase
    {
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            string where = "del=0 and show=1";
            if (AppConfig.DbType == DbTypeEnum.MySql)
            {
                where = "del=0 and isShow=1";
            }
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem(where);
        }

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            if (billOrders == null||billOrders.Count<1)
            {
                return;
            }

            foreach (Bill_order item in billOrders)
            {
                // Each order is reloaded by key and only the print flag and print time are
                // changed, so other edits in the passed objects are not written. A failed update
                // is logged and the remaining orders are still processed.
                Bill_order model = Session.GetEntityByKey<Bill_order>(item.Id);
                model.Isdeliveryprinted = 1;
                model.Deliveryprinttime = DateTime.Now;
                try
                {
                    base.Session.UpdateByKey<Bill_order>(model);
                }
                catch (Exception exp)
                {
                    Log.WriteLog("修改 "+item.Ordercode + " 失败! " + exp.Message);
                }
            }            
        }
    }
}
