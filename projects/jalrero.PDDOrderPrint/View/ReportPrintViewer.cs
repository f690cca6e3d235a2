// ReportPrintViewer: the print preview window that this tool's print services open (as jalrero.PDDOrderPrint.View.ReportPrintViewer) on a
// filled Grid++Report; no part holds this tool's: it is the order modules' window (Jalrero.OrderCommon.LogisticsTmp.View) under this tool's name.
namespace jalrero.PDDOrderPrint.View
{
    public class ReportPrintViewer : Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer
    {
    }
}
