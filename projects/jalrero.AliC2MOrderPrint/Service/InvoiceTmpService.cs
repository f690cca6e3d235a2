// InvoiceTmpService: no part of this tool holds it; written after the 1688 order tool's InvoiceTmpService (projects/jalrero.IxvonexOrderPrint/Service/InvoiceTmpService.cs), in this tool's namespace.
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// 发票模板服务
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService, IServiceBase
    {
       /// <summary>
       /// All template work is delegated to this DAO.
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
