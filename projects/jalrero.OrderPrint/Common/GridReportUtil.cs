// GridReportUtil: this tool's name for the report filling that the LogisticsTmp module (shipped with the tool) holds; its print services call it as jalrero.OrderPrint.Common.GridReportUtil.
using System.Data;
using grproLib;

namespace jalrero.OrderPrint.Common
{
    /// <summary>
    /// 报表数据填充
    /// </summary>
    public static class GridReportUtil
    {
        public static void FillRecordToReport(IGridppReport Report, DataTable datatable)
        {
            Jalrero.OrderCommon.LogisticsTmp.Common.GridReportUtil.FillRecordToReport(Report, datatable);
        }

        public static void FillRecordToReport(IGridppReport Report, DataView dataView)
        {
            Jalrero.OrderCommon.LogisticsTmp.Common.GridReportUtil.FillRecordToReport(Report, dataView);
        }
    }
}
