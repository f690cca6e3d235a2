// SetBillOrderUnitView: the 合并订单设置 dialog of the order list (merge orders of the same buyer, show the merge hint; the user config
// JDUnite/JDUniteShow that the order list reads); no part of this tool holds it, written plain after the SoldaFen tool's copy (part 048).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class SetBillOrderUnitView : XtraForm
    {
        private readonly CheckBox chkUnite = new CheckBox { Text = "合并同一买家的订单", Location = new Point(20, 15), AutoSize = true };
        private readonly CheckBox chkDisplay = new CheckBox { Text = "显示合并提示", Location = new Point(20, 45), AutoSize = true };

        public SetBillOrderUnitView()
        {
            Text = "合并订单设置";
            ClientSize = new Size(260, 120);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton btOk = new SimpleButton { Text = "确定", Location = new Point(90, 82), Size = new Size(75, 25) };
            btOk.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { chkUnite, chkDisplay, btOk });
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView()
        {
            chkDisplay.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "JDUniteShow", "JDUniteShow", ""));
            chkUnite.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "JDUnite", "JDIsUnite", ""));
            chkUnite.CheckedChanged += delegate { ToolServer.ConfigData.SetUserConfig("AppConfig", "JDUnite", "JDIsUnite", DataConvert.ToString(!chkUnite.Checked)); };
            chkDisplay.CheckedChanged += delegate { ToolServer.ConfigData.SetUserConfig("AppConfig", "JDUniteShow", "JDUniteShow", DataConvert.ToString(!chkDisplay.Checked)); };
        }
    }
}
