/*
 * Forwards listing, saving and deleting of invoice templates to the shared invoice template DAO,
 * creating a new instance of it for each call.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;
using jalrero.OrderSaleQuery.Common;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using DeliveryInvoiceTmpDao = Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao;

namespace jalrero.OrderSaleQuery.Dao
{
    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            DeliveryInvoiceTmpDao dao = new DeliveryInvoiceTmpDao();
            // Lists every template with del=0, including ones not marked as shown, unlike the
            // printer selection DAO.
            return dao.GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            DeliveryInvoiceTmpDao dao = new DeliveryInvoiceTmpDao();
            dao.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            DeliveryInvoiceTmpDao dao = new DeliveryInvoiceTmpDao();
            dao.Delete(invoiceTmp);
        }
    }
}
