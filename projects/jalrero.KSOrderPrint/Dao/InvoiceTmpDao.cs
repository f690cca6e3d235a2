/*
 * Delegates deleting, listing and saving invoice templates to a new instance of the shared
 * OrderCommon invoice-template DAO on each call. Listing passes the filter "del=0" to that DAO.
 */
namespace jalrero.KSOrderPrint.Dao
{
    using jalrero.KSOrderPrint.IDao;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.DeliveryTmp.Dao;
    using System.Collections.Generic;

    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        // Methods
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }
    }
}
