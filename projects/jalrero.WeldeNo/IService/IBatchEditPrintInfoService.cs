// IBatchEditPrintInfoService: the interface of BatchEditPrintInfoService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
