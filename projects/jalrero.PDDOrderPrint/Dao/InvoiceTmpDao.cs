/*
 * Passes invoice template reads, saves and deletes to a new Jalrero.OrderCommon.DeliveryTmp
 * InvoiceTmpDao on each call. Reads ask only for rows matching "del=0".
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using System.Collections.Generic;

namespace jalrero.PDDOrderPrint.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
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
