/*
 * Adapts the shared invoice-template data access class to this project's IInvoiceTmpDao, creating
 * a new shared instance on every call and passing each operation straight through.
 */
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.IDao;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DOUYINOrderPrint.Dao
{
  public  class InvoiceTmpDao: CommonBaseDao, IInvoiceTmpDao
    {
      public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem()
      {
          // The condition string "del=0" is handed to the shared loader, so only rows matching it
          // are returned.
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
