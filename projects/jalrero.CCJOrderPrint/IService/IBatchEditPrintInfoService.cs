// IBatchEditPrintInfoService: the interface of BatchEditPrintInfoService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
