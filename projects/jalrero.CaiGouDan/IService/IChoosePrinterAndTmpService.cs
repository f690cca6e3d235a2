// IChoosePrinterAndTmpService: no part of this tool holds it; written after the FCC tool's IChoosePrinterAndTmpService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System.Collections.Generic;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.IService
{
    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
