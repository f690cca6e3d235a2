/*
 * Thin pass-through over the invoice template dao. Listing, saving and deleting Sys_invoiceTmp
 * records each go straight to the matching dao method, with no checks or logic of its own.
 */
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// 发票模板Service
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Supplied by the constructor and kept for the service's lifetime; all three methods use
        /// it without a null check.
        /// </summary>
        private IInvoiceTmpDao _dao;

        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获取所有发票模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _dao.GetAllInvoiceTem();
        }

        /// <summary>
        /// 保存发票模板
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            // Whether this inserts or updates is left entirely to the dao.
            _dao.Save(invoiceTmp);
        }

        /// <summary>
        /// 删除发票模板
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
        }
    }
}
