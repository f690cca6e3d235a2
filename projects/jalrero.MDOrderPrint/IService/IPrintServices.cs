// The interfaces of the tool's print services (part 055 and Service/), written from their implementers and callers (no part of this tool
// holds them), as the Vipshop tool's written ones are.
using System.Collections.Generic;
using System.Drawing;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.MDOrderPrint.DbEntity;

namespace jalrero.MDOrderPrint.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }

    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }

    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }

    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        Bill_deliveryAddress GetDeliveryAddress(int id);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
    }

    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message);
        Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
