// The print services' interfaces that OrdersPrintPresenter takes and no part holds, written from their implementers (part 143's
// PrintDeleverBaseService, the written OrdersPrintDeliveryService and OrdersPrintLogisticsSingleService) after the Kuaishou tool's.
using System.Collections.Generic;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }

    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName);
    }

    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, string printerName);
    }
}
