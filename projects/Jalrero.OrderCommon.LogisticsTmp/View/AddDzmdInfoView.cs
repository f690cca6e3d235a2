// This module's copy of the tools' AddDzmdInfoView (projects/jalrero.PDDOrderPrint/View/AddDzmdInfoView.cs). The SF e-waybill account window that LogisticsSplitSinglePrintPresenter opens before SF numbers are fetched (no part holds it):
// the monthly account (月结账号) and card number the SF templates print, kept in the user settings ShipTemplate/MonthAccount and CardNumber.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public class AddDzmdInfoView : XtraForm
    {
        private readonly TextBox txtMonthAccount;
        private readonly TextBox txtCardNumber;

        public AddDzmdInfoView()
        {
            this.Text = "顺丰电子面单设置";
            this.ClientSize = new Size(320, 130);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "月结账号", Location = new Point(15, 18), AutoSize = true });
            txtMonthAccount = new TextBox { Name = "txtMonthAccount", Location = new Point(90, 15), Width = 210 };
            this.Controls.Add(txtMonthAccount);
            this.Controls.Add(new Label { Text = "卡号", Location = new Point(15, 53), AutoSize = true });
            txtCardNumber = new TextBox { Name = "txtCardNumber", Location = new Point(90, 50), Width = 210 };
            this.Controls.Add(txtCardNumber);
            Button ok = new Button { Name = "btnOK", Text = "保存", Location = new Point(120, 90), Width = 80 };
            ok.Click += (s, e) =>
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", txtMonthAccount.Text.Trim());
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "CardNumber", txtCardNumber.Text.Trim());
                this.DialogResult = DialogResult.OK;
            };
            this.Controls.Add(ok);
            this.Load += (s, e) =>
            {
                txtMonthAccount.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                txtCardNumber.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            };
        }
    }
}
