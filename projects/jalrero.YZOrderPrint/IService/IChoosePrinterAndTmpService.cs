// IChoosePrinterAndTmpService: the interface of ChoosePrinterAndTmpService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
