/*
 * Declares the service contract for invoice templates: listing all, saving and deleting one, and
 * syncing a list of system templates under a toolCode.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IService
{
    public interface IInvoiceTemService : IServiceBase
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        void SynchSysInvoiceTmp(IList<Sys_invoiceTmp> listSysInvoiceTmp, string toolCode);
    }
}
