// ShowLogisticsNoRecordView: no part of this tool holds it; written after the Amazon tool's ShowLogisticsNoRecordView (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// ShowLogisticsNoRecordView: the dialog in which the order list and the print presenter show the outcome of a waybill-number or print run
// (Start(message), then ShowDialog); no part of any order tool holds it, written from those calls in its plainest form.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.View
{
    public class ShowLogisticsNoRecordView : XtraForm
    {
        private TextBox txtMessage;

        public ShowLogisticsNoRecordView()
        {
            Text = "提示";
            ClientSize = new Size(460, 300);
            StartPosition = FormStartPosition.CenterParent;
            txtMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(440, 240) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(375, 262), Size = new Size(75, 25) };
            btnClose.Click += delegate { Close(); };
            Controls.Add(txtMessage);
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        public void Start(string message)
        {
            txtMessage.Text = message;
        }
    }
}
