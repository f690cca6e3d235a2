// IChoosePrinterAndTmpDao: the dao interface of ChoosePrinterAndTmpDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;

namespace jalrero.MTOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
