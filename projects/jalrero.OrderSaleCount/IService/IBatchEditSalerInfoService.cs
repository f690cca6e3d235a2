// IBatchEditSalerInfoService: the interface of this tool's BatchEditSalerInfoService (no part holds it), written from its implementer's public members (part 064-066).
using Jalrero.OrderCommon.LogisticsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
