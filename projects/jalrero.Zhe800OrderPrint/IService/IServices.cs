// The interfaces of this tool's ToolService and express-slip print services (part 095) and of the base print service they hand the report to,
// written from those implementers and their callers (no part of this tool holds them).
using System.Collections.Generic;
using System.Drawing;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity;

namespace jalrero.Zhe800OrderPrint.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
        void updateBaseDate10012();
        void InsertBaseData();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData10033();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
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

    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        string ToolCode { get; set; }
    }
}
