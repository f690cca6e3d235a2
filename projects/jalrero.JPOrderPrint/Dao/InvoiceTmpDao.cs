/*
 * Passes invoice-template listing, saving and deleting through to the shared Jalrero.OrderCommon
 * invoice-template DAO, creating a new instance of it for each call.
 */
using System.Collections.Generic;
using jalrero.JPOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
namespace jalrero.JPOrderPrint.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {

        #region IInvoiceTmpDao 成员

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // Only templates matching the "del=0" filter are returned.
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

        #endregion
    }
}
