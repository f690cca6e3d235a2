// IChoosePrinterAndTmpService: the interface of the order query tool's ChoosePrinterAndTmpService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
