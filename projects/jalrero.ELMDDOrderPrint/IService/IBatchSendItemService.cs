// IBatchSendItemService: the interface of BatchSendItemService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Drawing;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ELMDDOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string ScanCodeSendItem(Bill_order order);
    }
}
