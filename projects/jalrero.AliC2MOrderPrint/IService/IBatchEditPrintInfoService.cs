// IBatchEditPrintInfoService: no part of this tool holds it; written after the Taobao order tool's IBatchEditPrintInfoService (projects/jalrero.OrderPrint/IService/IBatchEditPrintInfoService.cs), in this tool's namespace.
// IBatchEditPrintInfoService: the service interface of BatchEditPrintInfoService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
