// IBatchEditSalerInfoService: the service interface of BatchEditSalerInfoService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
