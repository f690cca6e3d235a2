// IBatchEditPrintInfoService: the service interface of BatchEditPrintInfoService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
