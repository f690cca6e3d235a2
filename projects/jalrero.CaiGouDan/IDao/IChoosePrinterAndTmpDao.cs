// IChoosePrinterAndTmpDao: no part of this tool holds it; written after the FCC tool's IChoosePrinterAndTmpDao (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Open.Paipai.Util;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
