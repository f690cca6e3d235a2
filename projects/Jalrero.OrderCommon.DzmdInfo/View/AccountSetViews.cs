// The e-waybill account set-up windows that OrderPrintByCaiNiaoPresenter opens (showSetView, showNotPddSetView); no part holds them,
// and the presenter only shows them: the plainest window of each. The TMS one keeps the token that the TMS e-waybill calls read
// (AppConfig/TMSTOKEN, which TmsWaybillCodeGetPresenter asks for with this window when it is empty).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class TMSAccountSetView : XtraForm
    {
        public TMSAccountSetView()
        {
            this.Text = "电子面单账号设置";
            this.ClientSize = new Size(400, 120);
            TextBox txtToken = new TextBox { Location = new Point(110, 25), Width = 270 };
            SimpleButton btnOK = new SimpleButton { Text = "确定", Location = new Point(305, 75), Size = new Size(75, 25) };
            btnOK.Click += delegate
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", txtToken.Text.Trim());
                DialogResult = DialogResult.OK;
            };
            this.Shown += delegate { txtToken.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", ""); };
            this.Controls.AddRange(new Control[] { new Label { Text = "菜鸟物流云Token", Location = new Point(12, 28), AutoSize = true }, txtToken, btnOK });
        }
    }

    public class PddDZMDAccountView : XtraForm
    {
        public PddDZMDAccountView()
        {
            this.Text = "电子面单账号设置";
            this.ClientSize = new Size(400, 300);
        }
    }
}
