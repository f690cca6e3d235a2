using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 登录窗口：输入密码（默认密码为空），可记住密码、自动登录
    /// Login window. The entered data goes into ViewEntity, the presenter checks it and answers
    /// with LoginSuc (the dialog closes with OK) or LoginFail (the error set on ViewEntity is shown).
    /// </summary>
    internal class LoginView : XtraForm, ILoginView
    {
        protected Label lblAccount;
        protected TextBox txtAccount;
        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox chkRememberPwd;
        private CheckBox chkAutoLogin;
        private Button btnLogin;
        private Button btnCancel;
        private LinkLabel lnkWebSite;

        public LoginView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        private void InitializeComponent()
        {
            this.lblAccount = new Label();
            this.txtAccount = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.chkRememberPwd = new CheckBox();
            this.chkAutoLogin = new CheckBox();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.lnkWebSite = new LinkLabel();
            this.SuspendLayout();

            this.lblAccount.Text = "店铺账号：";
            this.lblAccount.Location = new Point(30, 32);
            this.lblAccount.Size = new Size(80, 20);
            this.lblAccount.Visible = false;
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Location = new Point(115, 29);
            this.txtAccount.Size = new Size(200, 21);
            this.txtAccount.Visible = false;

            this.lblPassword.Text = "登录密码：";
            this.lblPassword.Location = new Point(30, 67);
            this.lblPassword.Size = new Size(80, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Location = new Point(115, 64);
            this.txtPassword.Size = new Size(200, 21);
            this.txtPassword.UseSystemPasswordChar = true;

            this.chkRememberPwd.Text = "记住密码";
            this.chkRememberPwd.Location = new Point(115, 96);
            this.chkRememberPwd.Size = new Size(90, 20);
            this.chkAutoLogin.Text = "自动登录";
            this.chkAutoLogin.Location = new Point(215, 96);
            this.chkAutoLogin.Size = new Size(90, 20);
            this.chkAutoLogin.CheckedChanged += new EventHandler(chkAutoLogin_CheckedChanged);

            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Text = "登录";
            this.btnLogin.Location = new Point(115, 130);
            this.btnLogin.Size = new Size(90, 28);
            this.btnLogin.Click += new EventHandler(btnLogin_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(225, 130);
            this.btnCancel.Size = new Size(90, 28);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.lnkWebSite.Text = "访问官网";
            this.lnkWebSite.Location = new Point(30, 175);
            this.lnkWebSite.Size = new Size(100, 20);
            this.lnkWebSite.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkWebSite_LinkClicked);

            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 205);
            this.Controls.AddRange(new Control[] { lblAccount, txtAccount, lblPassword, txtPassword, chkRememberPwd, chkAutoLogin, btnLogin, btnCancel, lnkWebSite });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Basic", "ToolName") + " - 登录";
            this.Shown += new EventHandler(LoginView_Shown);
            this.ResumeLayout(false);
        }

        #region ILoginView 成员

        public ILoginPresenter Presenter { get; set; }

        public LoginViewEntity ViewEntity { get; set; }

        public bool ShowViewUseDialog()
        {
            return this.ShowDialog() == DialogResult.OK;
        }

        public virtual void InitialView()
        {
            LoginViewEntity entity = this.ViewEntity;
            if (entity == null)
            {
                return;
            }
            this.txtPassword.Text = entity.Password ?? string.Empty;
            this.chkRememberPwd.Checked = entity.RememberPwd;
            this.chkAutoLogin.Checked = entity.AutoLogin;
            this.txtAccount.Text = entity.LoginAccount ?? string.Empty;
        }

        public void LoginSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void LoginFail()
        {
            ErrInfoShow.ShowError(this.ViewEntity);
            this.txtPassword.Focus();
        }

        #endregion

        /// <summary>
        /// 把界面输入写入 ViewEntity；平台登录的界面另写账号
        /// </summary>
        protected virtual void FillViewEntity(LoginViewEntity entity)
        {
            entity.Password = this.txtPassword.Text;
            entity.RememberPwd = this.chkRememberPwd.Checked;
            entity.AutoLogin = this.chkAutoLogin.Checked;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (this.ViewEntity == null || this.Presenter == null)
            {
                return;
            }
            FillViewEntity(this.ViewEntity);
            this.Presenter.OnLogin();
        }

        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // 自动登录须记住密码
            if (this.chkAutoLogin.Checked)
            {
                this.chkRememberPwd.Checked = true;
            }
        }

        private void LoginView_Shown(object sender, EventArgs e)
        {
            if (this.ViewEntity != null && this.ViewEntity.AutoLogin && this.ViewEntity.RememberPwd)
            {
                this.btnLogin.PerformClick();
            }
        }

        private void lnkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.Presenter != null)
            {
                this.Presenter.OnWebSite();
            }
        }
    }

    /// <summary>
    /// 淘宝店铺账号登录：先在软件中配置该店铺，再用店铺账号登录
    /// Login by a configured Taobao shop account (LoginAccountSys 1): the login service accepts it
    /// only when a shop of that system has this account.
    /// </summary>
    internal class LoginTaobaoView : LoginView
    {
        public LoginTaobaoView()
        {
            this.lblAccount.Visible = true;
            this.txtAccount.Visible = true;
            this.Text = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Basic", "ToolName") + " - 淘宝账号登录";
        }

        protected override void FillViewEntity(LoginViewEntity entity)
        {
            base.FillViewEntity(entity);
            entity.LoginAccountSys = 1;
            entity.LoginAccount = this.txtAccount.Text;
            entity.ActualLoginAccount = this.txtAccount.Text;
        }
    }
}
