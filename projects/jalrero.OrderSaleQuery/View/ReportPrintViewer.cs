// ReportPrintViewer: the print preview window that the tool's print services open on a filled Grid++Report (no part holds this tool's; written as the other order tools' views hold theirs, e.g. part 196).
using System;
using System.Windows.Forms;
using grproLib;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.View
{
    /// <summary>
    /// 打印预览
    /// </summary>
    public class ReportPrintViewer : Form
    {
        private AxgrproLib.AxGRPrintViewer axGRPrintViewer1;

        /// <summary>
        /// 打印类型（deliverPrint：发货单，其它：快递单），须在AttachReport前设置
        /// </summary>
        public string printName { get; set; }

        public ReportPrintViewer()
        {
            axGRPrintViewer1 = new AxgrproLib.AxGRPrintViewer();
            axGRPrintViewer1.Dock = DockStyle.Fill;
            ClientSize = new System.Drawing.Size(980, 700);
            Controls.Add(axGRPrintViewer1);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "打印预览";
            Icon = ToolServer.ToolBoxIcon;
            Load += delegate { axGRPrintViewer1.Start(); };
            FormClosed += delegate { axGRPrintViewer1.Stop(); };
        }

        public void AttachReport(GridppReport Report)
        {
            axGRPrintViewer1.Report = Report;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperSize = Report.DesignPaperSize;
            //如果有保存默认打印机的配置,设置为默认打印机
            string printerOut = ToolServer.ConfigData.GetUserConfig("NetShopStock", printName == "deliverPrint" ? "SaleCheckOut" : "ExpressPrint", "printer", "");
            if (!string.IsNullOrEmpty(printerOut))
            {
                ((IGridppReport)Report).Printer.PrinterName = printerOut;
            }
        }
    }
}
