// SearchMessageShow: the question the order list asks before it merges printable orders (InitView(message, unite), then ShowDialog: 是 OK, 否 No);
// no part of any order tool holds it, written from those calls in its plainest form.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    public class SearchMessageShow : XtraForm
    {
        private Label lblMessage;

        public SearchMessageShow()
        {
            Text = "提示";
            ClientSize = new Size(380, 130);
            StartPosition = FormStartPosition.CenterParent;
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(356, 60) };
            SimpleButton btnYes = new SimpleButton { Text = "是", Location = new Point(200, 90), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SimpleButton btnNo = new SimpleButton { Text = "否", Location = new Point(290, 90), Size = new Size(75, 25), DialogResult = DialogResult.No };
            Controls.Add(lblMessage);
            Controls.Add(btnYes);
            Controls.Add(btnNo);
            AcceptButton = btnYes;
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示提示信息（unite：是否合并发货）
        /// </summary>
        public void InitView(string message, bool unite)
        {
            lblMessage.Text = message;
        }
    }
}
