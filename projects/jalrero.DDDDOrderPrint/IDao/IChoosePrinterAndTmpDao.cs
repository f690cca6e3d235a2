// IChoosePrinterAndTmpDao: the dao interface of ChoosePrinterAndTmpDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
