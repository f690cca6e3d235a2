// The tip settings window that OrderListView's 提示设置 opens (no part holds it): whether the order list shows its tips
// (the receiver phone check tip), kept in the user's settings.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.View
{
    public class AllSetView : XtraForm
    {
        private readonly CheckBox chkVerifyTip;

        public AllSetView()
        {
            this.Text = "提示设置";
            this.ClientSize = new Size(300, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            chkVerifyTip = new CheckBox { Name = "chkVerifyTip", Text = "收件人手机号码超长时提示", Location = new Point(20, 20), AutoSize = true };
            this.Controls.Add(chkVerifyTip);
            Button ok = new Button { Name = "btnOK", Text = "确定", Location = new Point(110, 65), Width = 80 };
            ok.Click += (s, e) =>
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TipSet", "VerifyTip", chkVerifyTip.Checked ? "1" : "0");
                this.Close();
            };
            this.Controls.Add(ok);
        }

        /// <summary>
        /// 读取提示设置
        /// </summary>
        public new void Load()
        {
            chkVerifyTip.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "TipSet", "VerifyTip", "1") == "1";
        }
    }
}
