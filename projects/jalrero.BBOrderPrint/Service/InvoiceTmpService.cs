// InvoiceTmpService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.BBOrderPrint.Service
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

        /// <summary>
        /// Whether this inserts or updates depends on the DAO.
        /// </summary>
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
