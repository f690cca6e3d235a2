// IChoosePrinterAndTmpService: the service interface of ChoosePrinterAndTmpService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
