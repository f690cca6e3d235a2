/*
 * Passes invoice template reads, saves and deletes straight to the DAO given to the constructor,
 * with no checks or changes of its own.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 发票模板服务类
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService
    {
        /// <summary>
        /// Set once in the constructor; every method here delegates to it.
        /// </summary>
        private IInvoiceTmpDao _dao;

        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取全部发票模板数据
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
             // Whether the template is inserted or updated is decided by the DAO; the entity is
             // passed through unchanged.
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
