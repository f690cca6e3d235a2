// KdnRecommandView: no part of this tool holds it; written after the JD order tool's KdnRecommandView (projects/jalrero.JdOrderPrint/View/KdnRecommandView.cs), in this tool's namespace.
// KdnRecommandView: the 快递鸟 recommendation that the ship dialog shows once a day when it closes, with 不再提示 (the user config
// KdnRecommandShow that BatchSendItemPresenter reads); no part of any order tool holds it, written in its plainest form.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public class KdnRecommandView : XtraForm
    {
        public KdnRecommandView()
        {
            Text = "快递鸟推荐";
            ClientSize = new Size(320, 110);
            StartPosition = FormStartPosition.CenterParent;
            CheckBox chkNoMore = new CheckBox { Text = "不再提示", Location = new Point(20, 75), AutoSize = true };
            chkNoMore.CheckedChanged += delegate { ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnRecommandShow", "KdnRecommandShowValue", chkNoMore.Checked ? "false" : "true"); };
            Controls.Add(new Label { Text = "发货后可在“系统设置”中开通快递鸟服务，查询物流轨迹。", Location = new Point(20, 20), Size = new Size(280, 40) });
            Controls.Add(chkNoMore);
            Controls.Add(new SimpleButton { Text = "关闭", Location = new Point(225, 72), Size = new Size(75, 25), DialogResult = DialogResult.OK });
            Icon = ToolServer.ToolBoxIcon;
        }
    }
}
