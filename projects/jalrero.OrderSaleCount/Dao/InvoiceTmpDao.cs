/*
 * Implements IInvoiceTmpDao by forwarding each call to the invoice template DAO in
 * Jalrero.OrderCommon.DeliveryTmp.Dao. A new instance of that DAO is created for every call, and
 * its result is returned unchanged.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;

namespace jalrero.OrderSaleCount.Dao
{
    public partial class InvoiceTmpDao:CommonBaseDao,IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao template = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
            // The filter string "del=0" is handed to the shared DAO's GetAllInvoiceTem as its
            // condition.
            return template.GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao template = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
            template.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao template = new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao();
            template.Delete(invoiceTmp);
        }
    }
}
