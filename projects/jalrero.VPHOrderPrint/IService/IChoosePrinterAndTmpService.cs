// IChoosePrinterAndTmpService: the interface of ChoosePrinterAndTmpService, written from it and its callers (ChoosePrinterAndTmpPresenter, PrintSetPresenter; no part holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
