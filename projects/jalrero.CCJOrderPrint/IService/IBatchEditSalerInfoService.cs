// IBatchEditSalerInfoService: the interface of BatchEditSalerInfoService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
