// This tool's copy of the Kuaishou tool's (projects/jalrero.KSOrderPrint): ReportPrintViewer: the print preview window that this tool's print services open (as jalrero.ZZPTOrderPrint.View.ReportPrintViewer) on a
// filled Grid++Report; no part holds this tool's: it is the order modules' window (Jalrero.OrderCommon.LogisticsTmp.View) under this tool's name.
namespace jalrero.ZZPTOrderPrint.View
{
    public class ReportPrintViewer : Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer
    {
    }
}
