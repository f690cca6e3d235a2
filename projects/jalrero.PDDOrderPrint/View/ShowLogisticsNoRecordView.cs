// ShowLogisticsNoRecordView: this tool's copy of the Taobao order tool's (projects/jalrero.OrderPrint/View/ShowLogisticsNoRecordView.cs), which no part of this tool holds.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public class ShowLogisticsNoRecordView : XtraForm
    {
        private TextBox txtMessage;

        private SimpleButton btnCopyAndFilter;

        public ShowLogisticsNoRecordView()
        {
            Text = "提示";
            ClientSize = new Size(460, 300);
            StartPosition = FormStartPosition.CenterParent;
            txtMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(440, 240) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(375, 262), Size = new Size(75, 25) };
            btnClose.Click += delegate { Close(); };
            btnCopyAndFilter = new SimpleButton { Text = "复制并过滤", Location = new Point(275, 262), Size = new Size(90, 25), Visible = false, DialogResult = DialogResult.OK };
            Controls.Add(btnCopyAndFilter);
            Controls.Add(txtMessage);
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 是否显示“复制并过滤”（确定：复制失败的订单并只打印成功的）
        /// </summary>
        public bool isShowCopyAndFilter
        {
            get { return btnCopyAndFilter.Visible; }
            set { btnCopyAndFilter.Visible = value; }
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
