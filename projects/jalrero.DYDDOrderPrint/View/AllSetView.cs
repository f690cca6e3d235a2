// AllSetView: the prompt settings dialog of the order list's 提示设置 (Load, then ShowDialog): the two prompts the list asks before going on,
// kept in the user config that OrderListView/OrderListPresenter read (AppConfig/DYShowNumsCountTip, AppConfig/DYDDUniteShow); no part of any tool holds it,
// written in the plainest form those calls need.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class AllSetView : XtraForm
    {
        private CheckBox chkNumsCountTip;
        private CheckBox chkUniteTip;

        public AllSetView()
        {
            Text = "提示设置";
            ClientSize = new Size(300, 120);
            StartPosition = FormStartPosition.CenterParent;
            chkNumsCountTip = new CheckBox { Text = "打印含多件商品的订单前提示", Location = new Point(15, 15), AutoSize = true };
            chkUniteTip = new CheckBox { Text = "有可合并订单时提示", Location = new Point(15, 45), AutoSize = true };
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(135, 82), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(215, 82), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnOk.Click += delegate
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", chkNumsCountTip.Checked ? "true" : "false");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DYDDUniteShow", "DYDDUniteShow", chkUniteTip.Checked ? "false" : "true");
                DialogResult = DialogResult.OK;
            };
            Controls.Add(chkNumsCountTip);
            Controls.Add(chkUniteTip);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 读出当前设置
        /// </summary>
        public new void Load()
        {
            chkNumsCountTip.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "true") == "true";
            chkUniteTip.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DYDDUniteShow", "DYDDUniteShow", ""));
        }
    }
}
