// AddLinkView: the dialog in which a link is typed to be put into an SMS text (AddShortLink of the send presenters); no part holds it (nor a copy
// in another tool), written in its plainest form from their calls: ShowDialog, then Url when OK.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.OrderCRM.View
{
    public class AddLinkView : Form
    {
        private TextBox txtUrl;

        public AddLinkView()
        {
            Label lbl = new Label { Location = new Point(15, 20), AutoSize = true, Text = "链接地址：" };
            txtUrl = new TextBox { Location = new Point(90, 17), Size = new Size(260, 21), Name = "txtUrl" };
            Button btnOk = new Button { Location = new Point(190, 55), Size = new Size(75, 26), Text = "确定", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Location = new Point(275, 55), Size = new Size(75, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbl, txtUrl, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "插入链接";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(370, 95);
        }

        /// <summary>
        /// 输入的链接
        /// </summary>
        public string Url
        {
            get { return txtUrl.Text.Trim(); }
        }
    }
}
