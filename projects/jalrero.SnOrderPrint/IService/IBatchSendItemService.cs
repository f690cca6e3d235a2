// IBatchSendItemService: the interface of BatchSendItemService (projects/jalrero.SnOrderPrint/Service/BatchSendItemService.cs), written from that implementer; no part holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder, int disType);
        void Stop();
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById();
        Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId);
    }
}
