/*
 * Passes reading, saving and deleting of invoice templates straight to the injected DAO, with no
 * checks of its own.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.KSOrderPrint.Service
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

        /// <summary>
        /// The template object is passed to the DAO unchanged, and the DAO does the removal.
        /// </summary>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
        }
    }
}
