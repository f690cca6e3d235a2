// IChoosePrinterAndTmpService: no part of this tool holds it; written after the Taobao order tool's IChoosePrinterAndTmpService (projects/jalrero.OrderPrint/IService/IChoosePrinterAndTmpService.cs), in this tool's namespace.
// IChoosePrinterAndTmpService: the service interface of ChoosePrinterAndTmpService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
