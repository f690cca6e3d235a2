// IBatchEditPrintInfoService: the service interface of BatchEditPrintInfoService, written from it (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.Service;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
