// IChoosePrinterAndTmpService: the interface of ChoosePrinterAndTmpService, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
