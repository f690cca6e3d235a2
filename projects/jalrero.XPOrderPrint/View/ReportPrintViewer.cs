/*
 * Print-preview window that hosts the grid++ ActiveX viewer docked to fill the form. Callers
 * should set printName before calling AttachReport. AttachReport installs the report, copies its
 * design paper orientation and size to the printer, and selects a saved printer if one is
 * configured. The form's Load event starts the viewer and FormClosed stops it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using grproLib;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.View
{
    public partial class ReportPrintViewer : Form
    {
        /// <summary>
        /// Read only inside AttachReport to choose which saved printer setting applies, so it must
        /// be set before that call.
        /// </summary>
        public string printName { get; set; }
        public ReportPrintViewer()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void AttachReport(grproLib.GridppReport Report)
        {
            axGRPrintViewer1.Report = Report;
            axGRPrintViewer1.Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            axGRPrintViewer1.Report.Printer.PaperSize = Report.DesignPaperSize;
            // "deliverPrint" reads the SaleCheckOut printer setting. Any other value, null
            // included, reads the ExpressPrint setting.
            if (printName == "deliverPrint")
            {
                //如果有保存默认打印机的配置,设置为默认打印机
                string printerOut = ToolServer.ConfigData.GetUserConfig("NetShopStock", "SaleCheckOut", "printer", "");
                // An empty setting leaves the report's current printer unchanged.
                if (!string.IsNullOrEmpty(printerOut))
                    ((IGridppReport)axGRPrintViewer1.Report).Printer.PrinterName = printerOut;
            }
            else
            {
                //如果有保存默认打印机的配置,设置为默认打印机
                string printerOut = ToolServer.ConfigData.GetUserConfig("NetShopStock", "ExpressPrint", "printer", "");
                if (!string.IsNullOrEmpty(printerOut))
                    ((IGridppReport)axGRPrintViewer1.Report).Printer.PrinterName = printerOut;
            }
        }
        private void ReportPrintViewer_Load(object sender, EventArgs e)
        {
            this.axGRPrintViewer1.Start();
        }

        private void ReportPrintViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.axGRPrintViewer1.Stop();
        }
    }
}
