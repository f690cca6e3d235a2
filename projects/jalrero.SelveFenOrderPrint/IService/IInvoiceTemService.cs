// IInvoiceTemService: the interface that InvoiceTmpService implements and its callers use (no part holds it); written from InvoiceTmpService's public members.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
