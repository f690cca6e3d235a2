// IInvoiceTemService: written from its implementer InvoiceTmpService (part 189), the members it holds.
using Jalrero.OrderCommon.Common.DbEntity.Entity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.IService
{
    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}

