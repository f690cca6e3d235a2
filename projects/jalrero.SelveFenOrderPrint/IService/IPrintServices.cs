// The interfaces of the tool's ship and delivery-note print services (part 138), written from their public members and their callers
// (no part holds them): BatchSendItemService, PrintDeleverBaseService and OrdersPrintDeliveryService.
using System.Collections.Generic;
using grproLib;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        System.Drawing.Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }

    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }

    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
        void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName);
    }
}
