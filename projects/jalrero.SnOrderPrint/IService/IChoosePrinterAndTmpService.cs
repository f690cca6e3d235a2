// IChoosePrinterAndTmpService: the interface of ChoosePrinterAndTmpService (projects/jalrero.SnOrderPrint/Service/ChoosePrinterAndTmpService.cs), written from that implementer; no part holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
