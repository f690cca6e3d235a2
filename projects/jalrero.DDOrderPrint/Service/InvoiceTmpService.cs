/*
 * Passes invoice template listing, saving and deleting straight through to the injected DAO, with
 * no checks or error handling of its own.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class InvoiceTmpService : IInvoiceTemService, IServiceBase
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
