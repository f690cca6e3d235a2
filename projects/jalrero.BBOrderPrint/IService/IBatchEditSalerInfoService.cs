// IBatchEditSalerInfoService.cs: this tool's copy of the Kuaishou tool's file of the same name (projects/jalrero.KSOrderPrint/IService), for the Beibei tool (no part of this tool holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
