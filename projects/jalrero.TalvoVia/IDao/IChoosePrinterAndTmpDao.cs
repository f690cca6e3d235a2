// IChoosePrinterAndTmpDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Open.Paipai.Util;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
