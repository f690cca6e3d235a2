// The express-slip preview window that LogisticsSplitSinglePrintService opens and no part holds for this module (the order tools hold
// their own, e.g. part 196's), written from its caller: the report attached to a Grid++Report print viewer, generated when the window shows.
using System.Windows.Forms;
using AxgrproLib;
using grproLib;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public class ReportPrintViewer : Form
    {
        private readonly AxGRPrintViewer axGRPrintViewer1 = new AxGRPrintViewer();

        public ReportPrintViewer()
        {
            this.Text = "打印预览";
            this.Width = 900;
            this.Height = 700;
            axGRPrintViewer1.Dock = DockStyle.Fill;
            this.Controls.Add(axGRPrintViewer1);
            this.Load += (sender, e) => axGRPrintViewer1.Start();
            this.FormClosed += (sender, e) => axGRPrintViewer1.Stop();
        }

        /// <summary>The print job's name ("LogisticsPrint" for express slips).</summary>
        public string printName { get; set; }

        public void AttachReport(GridppReport Report)
        {
            axGRPrintViewer1.Report = Report;
        }
    }
}
