/*
 * Thin service over IInvoiceTmpDao that lists all invoice templates and saves or deletes a single
 * template by passing each call straight to the DAO, with no checks or state of its own.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using System.Collections.Generic;

namespace jalrero.OrderPrint.Service
{
    public class InvoiceTmpService : IInvoiceTemService
    {
        private IInvoiceTmpDao _dao;

        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _dao.GetAllInvoiceTem();
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
        }
    }
}
