/*
 * Forwards invoice template reads, saves and deletes to the shared OrderCommon DeliveryTmp
 * InvoiceTmpDao, creating a new instance of it for each call.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    ///     打印模板dao
    /// </summary>
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            var invoiceTmpDao = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
            // Passes the filter del=0 to the shared DAO.
            return invoiceTmpDao.GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            var invoiceTmpDao = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
            // Save and Delete pass the entity through unchanged.
            invoiceTmpDao.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            var invoiceTmpDao = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
            invoiceTmpDao.Delete(invoiceTmp);
        }
    }
}
