/*
 * Gives access to invoice templates by forwarding listing, saving and deleting to the injected
 * data-access object, without changing arguments or results.
 */
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 发票模板服务
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService, IServiceBase
    {
       /// <summary>
       /// Set only in the constructor and used by all three methods.
       /// </summary>
       IInvoiceTmpDao _dao;
        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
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
        /// 保存
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            // The whole template object is passed on as given; the same call is used whether it is
            // new or existing.
            _dao.Save(invoiceTmp);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
        }
    }
}
