// IChoosePrinterAndTmpDao: the interface of ChoosePrinterAndTmpDao (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Open.Paipai.Util;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
