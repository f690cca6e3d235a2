// ReportPrintViewer: the print preview window that this tool's print services open on a filled Grid++Report; no part holds this tool's: the order modules' window (Jalrero.OrderCommon.LogisticsTmp.View) under this tool's name, as the Kuaishou tool's.
namespace jalrero.DYDDOrderPrint.View
{
    public class ReportPrintViewer : Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer
    {
    }
}
