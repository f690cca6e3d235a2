// IChoosePrinterAndTmpDao: the interface of ChoosePrinterAndTmpDao (projects/jalrero.YHDOrderPrint/Dao/ChoosePrinterAndTmpDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Open.Paipai.Util;
using System.Collections.Generic;
using System;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IChoosePrinterAndTmpDao
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
