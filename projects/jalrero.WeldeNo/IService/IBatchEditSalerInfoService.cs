// IBatchEditSalerInfoService: the interface of BatchEditSalerInfoService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.LogisticsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using jalrero.Tool;

namespace jalrero.WeldeNo.IService
{
    public interface IBatchEditSalerInfoService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo, out Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses);
    }
}
