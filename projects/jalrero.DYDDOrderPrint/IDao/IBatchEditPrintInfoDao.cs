// IBatchEditPrintInfoDao: the dao interface of BatchEditPrintInfoDao, written from it (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IBatchEditPrintInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_orderProduct> GetBillOrderProduct(string orderCode);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
