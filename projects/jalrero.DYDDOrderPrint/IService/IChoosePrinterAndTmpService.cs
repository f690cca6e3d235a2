// IChoosePrinterAndTmpService: the service interface of ChoosePrinterAndTmpService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Collections;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
