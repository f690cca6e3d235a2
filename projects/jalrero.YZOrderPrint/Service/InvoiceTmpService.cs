/*
 * Lists, saves and deletes express invoice templates by forwarding each call unchanged to the
 * IInvoiceTmpDao passed to the constructor, so every persistence rule lives in that dao.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Entity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
{
    public class InvoiceTmpService : IInvoiceTemService, IServiceBase
    {
        #region 字段
        /// <summary>
        /// 模板接口
        /// </summary>
        private IInvoiceTmpDao _dao;
        #endregion

        #region 构造函数
        /// <summary>
        /// The dao arrives through the constructor, is not validated, and serves all three methods.
        /// </summary>
        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            this._dao = dao;
        }
        #endregion

        /// <summary>
        /// 获取所有的快递发票模版
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return this._dao.GetAllInvoiceTem();
        }

        /// <summary>
        /// 保存至数据库
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            // The whole Sys_invoiceTmp entity is passed through; whether it is inserted or updated
            // is up to the dao.
            this._dao.Save(invoiceTmp);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            // Deletion also takes the full entity rather than an id, so the caller must already
            // hold the template.
            this._dao.Delete(invoiceTmp);
        }
    }
}
