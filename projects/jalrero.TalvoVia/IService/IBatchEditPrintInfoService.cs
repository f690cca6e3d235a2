// IBatchEditPrintInfoService: the service interface of BatchEditPrintInfoService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IService
{
    public interface IBatchEditPrintInfoService
    {
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_order> GetBillOrders(IList<int> orderCode,out Dictionary<int,string> dicInfo);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}
