/*
 * Invoice template data access that forwards each list, save and delete call to a fresh instance
 * of the order-common template DAO, adding only a fixed filter when listing.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil.Exp;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            // The listing passes "del=0" as the filter condition.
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
