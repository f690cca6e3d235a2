using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.View;

namespace Renrafen.ToolBox.Business.View
{
    /// <summary>
    /// 快递鸟账号注册：姓名、手机号、网店地址，注册成功后关闭
    /// </summary>
    internal class KdnRegView : DialogViewBase
    {
        private TextBox txtName;
        private TextBox txtMobile;
        private TextBox txtSiteUrl;

        public KdnRegView()
        {
            this.Text = "快递鸟账号注册";
            this.ClientSize = new Size(380, 210);
            AddLabel("使用运费结算前，请先注册快递鸟账号", 20, 15, 340);
            AddLabel("姓名：", 20, 53, 90);
            this.txtName = AddTextBox("txtName", 120, 50, 220);
            AddLabel("手机号：", 20, 88, 90);
            this.txtMobile = AddTextBox("txtMobile", 120, 85, 220);
            AddLabel("网店地址：", 20, 123, 90);
            this.txtSiteUrl = AddTextBox("txtSiteUrl", 120, 120, 220);
            this.AcceptButton = AddButton("注册", 150, 165, btnReg_Click);
            this.CancelButton = AddCloseButton("取消", 250, 165, DialogResult.Cancel);
        }

        internal IKdnRegPresenter Presenter { get; set; }

        private void btnReg_Click(object sender, EventArgs e)
        {
            string name = this.txtName.Text.Trim();
            string mobile = this.txtMobile.Text.Trim();
            if (name.Length == 0 || mobile.Length == 0)
            {
                XtraMessageBox.Show("请填写姓名和手机号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string msg = this.Presenter.Reg(name, mobile, this.txtSiteUrl.Text.Trim(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            bool suc = msg == "注册成功";
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, suc ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            if (suc)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }

    /// <summary>
    /// 运费结算使用的网店账号：账号、密码
    /// </summary>
    internal class KdnRenrafenInfoView : DialogViewBase
    {
        private TextBox txtAccount;
        private TextBox txtPass;

        public KdnRenrafenInfoView()
        {
            this.Text = "运费结算账号";
            this.ClientSize = new Size(380, 175);
            AddLabel("请填写用于运费结算的账号和密码", 20, 15, 340);
            AddLabel("账号：", 20, 53, 90);
            this.txtAccount = AddTextBox("txtAccount", 120, 50, 220);
            AddLabel("密码：", 20, 88, 90);
            this.txtPass = AddTextBox("txtPass", 120, 85, 220);
            this.txtPass.UseSystemPasswordChar = true;
            this.AcceptButton = AddButton("确定", 150, 130, btnOk_Click);
            this.CancelButton = AddCloseButton("取消", 250, 130, DialogResult.Cancel);
        }

        public string Account
        {
            get { return this.txtAccount.Text.Trim(); }
            set { this.txtAccount.Text = value; }
        }

        public string Password
        {
            get { return this.txtPass.Text; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.Account.Length == 0 || this.Password.Length == 0)
            {
                XtraMessageBox.Show("请填写账号和密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
