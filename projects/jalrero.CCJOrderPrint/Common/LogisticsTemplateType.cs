// LogisticsTemplateType: the kinds of print template whose name this tool's print services hand the preview window (ReportPrintViewer.printName);
// no part holds it: written from its one caller (GetGoodsPrintBaseService, part 022), which names the delivery-note kind.
namespace jalrero.CCJOrderPrint.Common
{
    public enum LogisticsTemplateType
    {
        /// <summary>发货单（提货单）</summary>
        deliverPrint
    }
}
