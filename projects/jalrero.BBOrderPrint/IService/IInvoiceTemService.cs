// IInvoiceTemService: the service interface of InvoiceTmpService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
