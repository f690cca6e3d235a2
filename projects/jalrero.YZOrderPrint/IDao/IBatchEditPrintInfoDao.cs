// IBatchEditPrintInfoDao: the dao interface of this tool's BatchEditPrintInfoService (part 189), the members it calls, as the Kuaishou tool's copy (written like the Taobao order tool's, projects/jalrero.OrderPrint/IDao); no part of this tool holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
