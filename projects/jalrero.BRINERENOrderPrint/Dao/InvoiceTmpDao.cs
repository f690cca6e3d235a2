/*
 * Implements the project's invoice template interface by forwarding each call to a new instance of
 * the shared-library InvoiceTmpDao, keeping no state between calls.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using jalrero.BRINERENOrderPrint.IDao;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        #region IInvoiceTmpDao 成员

        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem()
        {
           // Only templates matching the filter del=0 are requested.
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
        #endregion
    }
}
