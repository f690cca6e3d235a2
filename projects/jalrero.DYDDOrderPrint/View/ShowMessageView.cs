// ShowMessageView: the dialog in which OrderListView shows the outcome of a run (SetMessage, then ShowDialog); no part of any tool holds it,
// written in the plainest form those calls need.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class ShowMessageView : XtraForm
    {
        private TextBox txtMessage;

        public ShowMessageView()
        {
            Text = "提示";
            ClientSize = new Size(420, 240);
            StartPosition = FormStartPosition.CenterParent;
            txtMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(400, 185) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(335, 205), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Controls.Add(txtMessage);
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 设置显示的信息
        /// </summary>
        public void SetMessage(string message)
        {
            txtMessage.Text = message;
        }
    }
}
