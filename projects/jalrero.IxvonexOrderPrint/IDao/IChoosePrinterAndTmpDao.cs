// IChoosePrinterAndTmpDao: written from its implementer ChoosePrinterAndTmpDao (its public members).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Open.Paipai.Util;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
