// InvoiceTmpService: no part of this tool holds it; written after the Amazon tool's InvoiceTmpService (part 004), the tool its files follow.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.ToolBox.Tool;
using jalrero.TalvoVia.IService;

namespace jalrero.TalvoVia.Service
{
    /// <summary>
    /// Passes invoice template listing, saving and deleting straight through to the DAO.
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService
    {
        private  IInvoiceTmpDao _dao;
        
        public InvoiceTmpService(IInvoiceTmpDao  dao)
        {
            _dao = dao;
        }

     

        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _dao.GetAllInvoiceTem();
            
        }

        public void Save(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp)
        {
            _dao.Save(invoiceTmp);
            
        }

        public void Delete(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
            
        }
    }
}
