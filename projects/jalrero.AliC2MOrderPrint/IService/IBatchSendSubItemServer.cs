// IBatchSendSubItemServer: written from its implementer BatchSendSubItemServer (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Ixvonex.Api.Request;
using Ixvonex.Api;
using jalrero.AliC2MOrderPrint.Common;
using System.Drawing;
using Ixvonex.Api.Response;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBatchSendSubItemServer
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        IList<Bill_order> GetOrderList(string ordercode);
        Sys_shop GetShopById(int shopId);
        System.Drawing.Image GetSysImage(int sysid);
        string GetSpilitLogisticsNo(string OrderCode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
        void SendItem(IList<Bill_order> listOrder);
    }
}
