// The Shopee e-waybill set-up window that XPWaybillGetPresenter opens when a drop-off needs the sender's real name and none is saved (no
// part holds it): the name, saved as the user setting AppConfig/XPPrint/SendRealName that the presenter reads after it closes.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class XPInitInfoSetView : XtraForm
    {
        private readonly TextBox txtSendRealName = new TextBox { Name = "txtSendRealName", Location = new Point(110, 18), Width = 200 };

        public XPInitInfoSetView()
        {
            this.Text = "虾皮面单设置";
            this.ClientSize = new Size(330, 100);
            this.StartPosition = FormStartPosition.CenterScreen;
            Button btnSave = new Button { Name = "btnSave", Text = "保存", Location = new Point(220, 58), Width = 90 };
            btnSave.Click += btnSave_Click;
            this.Controls.AddRange(new Control[] { new Label { Text = "寄件人真实姓名", Location = new Point(12, 21), AutoSize = true }, txtSendRealName, btnSave });
            this.AcceptButton = btnSave;
            txtSendRealName.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "XPPrint", "SendRealName", "");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSendRealName.Text.Trim()))
            {
                XtraMessageBox.Show("请填写寄件人真实姓名", "提示");
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "XPPrint", "SendRealName", txtSendRealName.Text.Trim());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
