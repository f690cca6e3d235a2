/*
 * Passes each invoice template read, save and delete straight to the DAO given to the constructor,
 * with no logic of its own, so that DAO decides all storage behavior.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System.Collections.Generic;


namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 发票模板服务层
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService
    {
        private IInvoiceTmpDao _dao;
        /// <summary>
        /// The DAO is stored once here and every method uses it. Nothing checks it for null, so a
        /// null DAO fails only when a method is first called.
        /// </summary>
        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// 获取发票模板
        /// </summary>
        /// <returns>发票模板列表</returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _dao.GetAllInvoiceTem();
        }
        /// <summary>
        /// 保存发票模板
        /// </summary>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Save(invoiceTmp);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
        }
    }
}
