/*
 * Implements IInvoiceTmpDao by creating a new shared Jalrero.OrderCommon InvoiceTmpDao for each
 * call and forwarding to it.
 */
using System.Collections.Generic;
using System.Collections;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class InvoiceTmpDao : CommonBaseDao,IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // Passes the filter del=0, so only templates whose del column is 0 are listed.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }


        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
    }
}
