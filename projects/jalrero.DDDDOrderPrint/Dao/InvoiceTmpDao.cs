/*
 * Forwards invoice-template reads, saves and deletes to the same-named DAO class in
 * Jalrero.OrderCommon.DeliveryTmp.Dao, building a new instance of it on every call.
 */
using jalrero.DDDDOrderPrint.IDao;
using System.Collections.Generic;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.Dao {
    /// <summary>
    ///     发票模板Dao
    /// </summary>
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao {

        public IList<Sys_invoiceTmp> GetAllInvoiceTem() {
            // The fixed "del=0" condition is the only filter passed, so every row matching it is
            // returned.
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp) {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp) {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
    } // end class
} // end namespace
