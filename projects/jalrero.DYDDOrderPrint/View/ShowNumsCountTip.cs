// ShowNumsCountTip: the notice that OrderListPresenter.ShowNumsCountTips shows (ShowDialog: 全部打印 Yes, 只打印单件订单 No, the answer its caller tests, as
// the Taobao tool's); no part of this tool holds it, 不再提示 sets AppConfig/DYShowNumsCountTip, which OrderListView reads before showing it.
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
            Controls.Add(new Label { Text = "选中的订单中有多件商品的订单，是否全部打印？", Location = new Point(15, 20), AutoSize = true });
            CheckBox chkNoMore = new CheckBox { Text = "不再提示", Location = new Point(15, 73), AutoSize = true };
            Controls.Add(chkNoMore);
            FormClosed += delegate
            {
                if (chkNoMore.Checked)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "false");
                }
            };
            SimpleButton btnOk = new SimpleButton { Text = "全部打印", Location = new Point(105, 70), Size = new Size(75, 25), DialogResult = DialogResult.Yes };
            SimpleButton btnCancel = new SimpleButton { Text = "只打印单件订单", Location = new Point(185, 70), Size = new Size(125, 25), DialogResult = DialogResult.No };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }
    }
}
