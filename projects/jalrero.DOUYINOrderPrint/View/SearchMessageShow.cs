// SearchMessageShow: the dialog in which OrderListPresenter.ShowUniteMessage asks whether to go on (InitView(message, unite), then ShowDialog: 是 OK, 否 No, as the sister tools' copies answer; the callers merge on OK and cancel the merge on No);
// the unite prompt's 不再提示 sets AppConfig/DYQUniteShow, which the presenter reads before asking; no part of any tool holds it, written in the plainest form those calls need.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.View
{
    public class SearchMessageShow : XtraForm
    {
        private TextBox txtMessage;
        private CheckBox chkNoMore;

        public SearchMessageShow()
        {
            Text = "提示";
            ClientSize = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;
            txtMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(400, 165) };
            chkNoMore = new CheckBox { Text = "不再提示", Location = new Point(10, 188), AutoSize = true, Visible = false };
            SimpleButton btnOk = new SimpleButton { Text = "是", Location = new Point(255, 185), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            FormClosed += delegate
            {
                if (chkNoMore.Visible && chkNoMore.Checked)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "DYQUniteShow", "DYQUniteShow", "true");
                }
            };
            SimpleButton btnCancel = new SimpleButton { Text = "否", Location = new Point(335, 185), Size = new Size(75, 25), DialogResult = DialogResult.No };
            Controls.Add(txtMessage);
            Controls.Add(chkNoMore);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示提示信息（unite：是否为合并订单的提示）
        /// </summary>
        public void InitView(string message, bool unite)
        {
            Text = unite ? "合并订单提示" : "提示";
            txtMessage.Text = message;
            chkNoMore.Visible = unite;
        }
    }
}
