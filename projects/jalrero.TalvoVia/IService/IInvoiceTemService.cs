// IInvoiceTemService: the service interface of InvoiceTmpService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IService
{
    public interface IInvoiceTemService
    {
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp);
        void Delete(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp);
    }
}
