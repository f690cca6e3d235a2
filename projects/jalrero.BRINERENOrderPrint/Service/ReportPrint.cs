// ReportPrint: how this tool's print services hand their rows to a Grid++Report template of the order modules' folder
// (Tool/ORDERCOMMON/Report/<name>.grf, where the other order tools' print services load them), as the Kuaishou tool's GetGoodsPrintBaseService
// prints: the template loaded, the rows fed in its FetchRecord (the LogisticsTmp module's GridReportUtil), the printer named, printed
// or shown in the module's print preview (Esc closes it).
using System.Data;
using System.IO;
using grproLib;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.Service
{
    internal static class ReportPrint
    {
        /// <summary>
        /// 打印（preview为true时在预览窗口中显示）；模板不存在时记录日志并返回false
        /// </summary>
        internal static bool Print(string templateName, string printerName, DataTable rows, bool preview = false)
        {
            string reportFile = Path.Combine(Path.Combine(Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tool"), "ORDERCOMMON"), "Report"), templateName + ".grf");
            if (!File.Exists(reportFile))
            {
                Log.WriteLog("打印模版不存在：" + reportFile);
                return false;
            }
            GridppReport report = new GridppReport();
            report.LoadFromFile(reportFile);
            report.Printer.PrinterName = printerName;
            report.FetchRecord += () => GridReportUtil.FillRecordToReport(report, rows);
            if (preview)
            {
                using (ReportPrintViewer view = new ReportPrintViewer { printName = printerName, KeyPreview = true })
                {
                    view.KeyDown += (sender, e) =>
                    {
                        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                        {
                            view.Close();
                        }
                    };
                    view.AttachReport(report);
                    view.ShowDialog();
                }
            }
            else
            {
                report.Print(false);
            }
            return true;
        }
    }
}
