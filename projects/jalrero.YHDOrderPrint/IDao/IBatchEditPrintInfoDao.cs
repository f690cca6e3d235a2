// IBatchEditPrintInfoDao: the interface of BatchEditPrintInfoDao (projects/jalrero.YHDOrderPrint/Dao/BatchEditPrintInfoDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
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
