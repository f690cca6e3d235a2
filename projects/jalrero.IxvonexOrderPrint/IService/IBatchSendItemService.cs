// IBatchSendItemService: written from its implementer BatchSendItemService (its public members).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using DalreTro.Response;
using Newtonsoft.Json;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using System.Threading;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void Stop();
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string ScanCodeSendItem(Bill_order order);
    }
}
