/*
 * Passes invoice template reads, saves and deletes on to the OrderCommon delivery-template DAO,
 * creating a new instance of it for each call. The list read passes the filter del=0, and none of
 * these methods use the inherited Session.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using System.Collections.Generic;
using jalrero.SoldaFen.IDao;


namespace jalrero.SoldaFen.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        public void Save(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }

        public void Delete(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
    }
}
