// ReportPrintViewer (after the Kuaishou tool's copy, projects/jalrero.KSOrderPrint): the print preview window that this tool's print services open (as jalrero.DOUYINOrderPrint.View.ReportPrintViewer) on a
// filled Grid++Report; no part holds this tool's: it is the order modules' window (Jalrero.OrderCommon.LogisticsTmp.View) under this tool's name.
namespace jalrero.DOUYINOrderPrint.View
{
    public class ReportPrintViewer : Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer
    {
    }
}
