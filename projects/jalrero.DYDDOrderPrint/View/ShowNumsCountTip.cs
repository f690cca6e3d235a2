// ShowNumsCountTip: the notice that OrderListPresenter.ShowNumsCountTips shows (ShowDialog: OK goes on); no part of any tool holds it,
// 不再提示 sets AppConfig/DYShowNumsCountTip, which OrderListView reads before showing it; written in the plainest form that call needs.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class ShowNumsCountTip : XtraForm
    {
        public ShowNumsCountTip()
        {
            Text = "提示";
            ClientSize = new Size(320, 110);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "选中的订单中有多件商品的订单，是否继续？", Location = new Point(15, 20), AutoSize = true });
            CheckBox chkNoMore = new CheckBox { Text = "不再提示", Location = new Point(15, 73), AutoSize = true };
            Controls.Add(chkNoMore);
            FormClosed += delegate
            {
                if (chkNoMore.Checked)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "false");
                }
            };
            SimpleButton btnOk = new SimpleButton { Text = "继续", Location = new Point(155, 70), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(235, 70), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }
    }
}
