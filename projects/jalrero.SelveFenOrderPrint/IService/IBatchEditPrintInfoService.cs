// IBatchEditPrintInfoService: the interface that BatchEditPrintInfoService implements and its callers use (no part holds it); written from BatchEditPrintInfoService's public members.
using System;
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
