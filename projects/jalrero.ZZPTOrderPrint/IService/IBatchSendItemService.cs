// IBatchSendItemService: the interface of BatchSendItemService, written from that implementer (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.DbEntity;
using System.Threading;
using Renrafen.ToolBox.Tool;
using jalrero.ZZPTOrderPrint.IDao;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        Image GetSysImage(Int32 sysId);
        Sys_shop GetShopById(Int32 shopId);
        string GetOrderState(int state);
        IList<DbEntity.Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
    }
}
