// IBatchEditSalerInfoService: the interface of BatchEditSalerInfoService, as the Kuaishou tool's (projects/jalrero.KSOrderPrint/IService) in this namespace; no part of this tool holds it.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;

namespace jalrero.JdOrderPrint.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
