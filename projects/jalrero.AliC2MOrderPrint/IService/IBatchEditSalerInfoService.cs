// IBatchEditSalerInfoService: no part of this tool holds it; written after the Taobao order tool's IBatchEditSalerInfoService (projects/jalrero.OrderPrint/IService/IBatchEditSalerInfoService.cs), in this tool's namespace.
// IBatchEditSalerInfoService: the service interface of BatchEditSalerInfoService, written from it and its callers (no part holds it).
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
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
