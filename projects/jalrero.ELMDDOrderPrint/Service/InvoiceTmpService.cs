/*
 * Passes reads, saves and deletes of invoice templates straight to the injected DAO, with no logic
 * of its own.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.IDao;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class InvoiceTmpService : IInvoiceTemService
    {
        private IInvoiceTmpDao _dao;
        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Returns whatever collection the DAO produces.
        /// </summary>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem()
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
