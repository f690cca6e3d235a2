// IChoosePrinterAndTmpDao: no part of this tool holds it; written after the Taobao order tool's IChoosePrinterAndTmpDao (projects/jalrero.OrderPrint/IDao/IChoosePrinterAndTmpDao.cs), in this tool's namespace.
// IChoosePrinterAndTmpDao: the dao interface of ChoosePrinterAndTmpDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
