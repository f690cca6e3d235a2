// IBatchEditPrintInfoService: written from its implementer BatchEditPrintInfoService (part 189), the members it holds.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<DbEntity.Bill_orderProduct> GetOrderProductList(int orderId);
        IList<DbEntity.Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<DbEntity.Bill_order> billOrders);
    }
}

