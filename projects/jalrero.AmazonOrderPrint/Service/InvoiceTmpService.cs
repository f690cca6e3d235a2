/*
 * Passes invoice template reads, saves and deletes straight to the injected template DAO,
 * returning its Sys_invoiceTmp list unchanged. It keeps no state beyond the DAO reference and adds
 * no validation, so the DAO decides what happens on null or empty input.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.IService;

namespace jalrero.AmazonOrderPrint.Service
{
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
