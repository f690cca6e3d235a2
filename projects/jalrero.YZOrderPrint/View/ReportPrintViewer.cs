// ReportPrintViewer: the print preview window that this tool's print services open (as jalrero.YZOrderPrint.View.ReportPrintViewer) on a
// filled Grid++Report; no part holds this tool's: it is the order modules' window (Jalrero.OrderCommon.LogisticsTmp.View) under this tool's name.
namespace jalrero.YZOrderPrint.View
{
    public class ReportPrintViewer : Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer
    {
    }
}
