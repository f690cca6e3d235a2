// The message window that TmsWaybillCodeGetPresenter opens (Start with the text, then ShowDialog); no part holds it.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ShowMessage : XtraForm
    {
        private readonly TextBox txtMessage = new TextBox { Name = "txtMessage", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 12), Size = new Size(396, 180) };

        public ShowMessage()
        {
            this.Text = "提示";
            this.ClientSize = new Size(420, 236);
            this.StartPosition = FormStartPosition.CenterScreen;
            Button btnOk = new Button { Name = "btnOk", Text = "确定", Location = new Point(318, 200), Width = 90, DialogResult = DialogResult.OK };
            this.Controls.AddRange(new Control[] { txtMessage, btnOk });
            this.AcceptButton = btnOk;
        }

        public void Start(string msg)
        {
            txtMessage.Text = msg;
        }
    }
}
