// SMSCManageView: the dialog that binds the SMS account (a mobile number) that SMSCManagePresenter opens; no part holds it (nor a copy in another tool),
// written in its plainest form from the presenter's calls: the number is checked at the SMS service, then kept as the one account in use.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public class SMSCManageView : Form
    {
        public ISMSCManagePresenter presenter;
        private TextBox txtUserName;
        private Button btnOk;
        private Button btnCancel;
        private string _userName = string.Empty;

        public SMSCManageView()
        {
            Label lbl = new Label { Location = new Point(15, 20), AutoSize = true, Text = "绑定手机号：" };
            txtUserName = new TextBox { Location = new Point(100, 17), Size = new Size(170, 21), Name = "txtUserName" };
            btnOk = new Button { Location = new Point(100, 55), Size = new Size(80, 26), Text = "绑定", Name = "btnOk" };
            btnCancel = new Button { Location = new Point(190, 55), Size = new Size(80, 26), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.AddRange(new Control[] { lbl, txtUserName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "绑定短信账号";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 100);
        }

        public void InitSMSCView(string userName)
        {
            _userName = string.Empty;
            txtUserName.Text = userName;
        }

        /// <summary>
        /// 绑定成功的账号
        /// </summary>
        public string GetUserName()
        {
            return _userName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            if (string.IsNullOrEmpty(userName))
            {
                XtraMessageBox.Show("请输入要绑定的手机号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SmsUserMessage message = presenter.GetSMSUserMessage(userName);
            if (message == null)
            {
                XtraMessageBox.Show("发送信息的手机号不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            presenter.UpdateDefaultUserInfo();
            Sys_UserInfo userInfo = presenter.GetUserInfo(userName) ?? new Sys_UserInfo();
            userInfo.UserName = userName;
            userInfo.IsUse = 1;
            userInfo.ModifyTime = DateTime.Now;
            presenter.UpdateOrInsertUserInfo(userInfo);
            _userName = userName;
            DialogResult = DialogResult.OK;
        }
    }
}
