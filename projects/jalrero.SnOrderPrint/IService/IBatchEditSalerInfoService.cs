// IBatchEditSalerInfoService: the interface of BatchEditSalerInfoService (projects/jalrero.SnOrderPrint/Service/BatchEditSalerInfoService.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
