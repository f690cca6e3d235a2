// IInvoiceTemService: no part of this tool holds it; written after the 1688 order tool's IInvoiceTemService (projects/jalrero.IxvonexOrderPrint/IService/IInvoiceTemService.cs), in this tool's namespace.
// IInvoiceTemService: written from its implementer InvoiceTmpService (its public members).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
