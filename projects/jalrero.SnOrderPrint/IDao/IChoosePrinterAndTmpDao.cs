// IChoosePrinterAndTmpDao: the interface of ChoosePrinterAndTmpDao (projects/jalrero.SnOrderPrint/Dao/ChoosePrinterAndTmpDao.cs), written from that implementer; no part holds it.
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Open.Paipai.Util;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
