// SMSMessageShowView: the SMS usage notice that OrderListPresenter.ShowSmsMessage opens; no part holds it (nor a copy in another tool), written in its
// plainest form: the notice with a "不再提示" box kept in the user config key that the presenter reads (AppConfig/SMSCShow/Notshow).
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderCRM.View
{
    public class SMSMessageShowView : Form
    {
        private CheckBox chkNotShow;

        public SMSMessageShowView()
        {
            Label lbl = new Label { Location = new Point(15, 15), Size = new Size(330, 40), Text = "短信内容须带签名，营销短信会加上“退订回复T”；发送前请确认短信余额。" };
            chkNotShow = new CheckBox { Location = new Point(15, 60), AutoSize = true, Text = "不再提示", Name = "chkNotShow" };
            Button btnOk = new Button { Location = new Point(265, 58), Size = new Size(80, 26), Text = "知道了" };
            btnOk.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lbl, chkNotShow, btnOk });
            AcceptButton = btnOk;
            Text = "短信提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 95);
            FormClosed += new FormClosedEventHandler(SMSMessageShowView_FormClosed);
        }

        /// <summary>
        /// 显示提示（isShow：当前是否已设为不再提示）
        /// </summary>
        public void InitView(bool isShow)
        {
            chkNotShow.Checked = isShow;
            Show();
        }

        private void SMSMessageShowView_FormClosed(object sender, FormClosedEventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SMSCShow", "Notshow", chkNotShow.Checked.ToString().ToLower());
        }
    }
}
