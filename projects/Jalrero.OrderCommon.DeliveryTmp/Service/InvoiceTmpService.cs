// Jalrero.OrderCommon.DeliveryTmp.Service.InvoiceTmpService: the delivery-note template service that this module's register names, written from its interface and callers.
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IDao;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Service
{
    /// <summary>
    /// 发货单模板服务
    /// </summary>
    public class InvoiceTmpService : IInvoiceTemService, IServiceBase
    {
        private IInvoiceTmpDao _dao;

        public InvoiceTmpService(IInvoiceTmpDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 未删除的模板
        /// </summary>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _dao.GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _dao.Delete(invoiceTmp);
        }

        /// <summary>
        /// Brings a tool's own templates (read from its old database at upgrade) into the shared
        /// ones: each user template whose name is not there yet is added, marked with the tool's
        /// code; system templates are shared already.
        /// </summary>
        public void SynchSysInvoiceTmp(IList<Sys_invoiceTmp> listSysInvoiceTmp, string toolCode)
        {
            IList<Sys_invoiceTmp> current = GetAllInvoiceTem();
            foreach (Sys_invoiceTmp item in listSysInvoiceTmp)
            {
                if (item.Issystemtmp || item.Del != 0 || current.Any(p => p.Tmpname == item.Tmpname))
                {
                    continue;
                }
                Sys_invoiceTmp copy = item.Clone();
                copy.Id = 0;
                copy.Tmpcode = toolCode;
                _dao.Insert(copy);
                current.Add(copy);
            }
        }
    }
}
