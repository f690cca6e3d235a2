using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.View;

namespace Renrafen.ToolBox.Business.View
{
    /// <summary>
    /// 修改密码：原密码、新密码两次
    /// </summary>
    internal class PwdView : DialogViewBase
    {
        private TextBox txtOldPwd;
        private TextBox txtNewPwd1;
        private TextBox txtNewPwd2;

        public PwdView()
        {
            this.Text = "修改密码";
            this.ClientSize = new Size(380, 180);
            AddLabel("原密码：", 20, 23, 90);
            this.txtOldPwd = AddTextBox("txtOldPwd", 120, 20, 220);
            AddLabel("新密码：", 20, 58, 90);
            this.txtNewPwd1 = AddTextBox("txtNewPwd1", 120, 55, 220);
            AddLabel("确认新密码：", 20, 93, 90);
            this.txtNewPwd2 = AddTextBox("txtNewPwd2", 120, 90, 220);
            this.txtOldPwd.UseSystemPasswordChar = true;
            this.txtNewPwd1.UseSystemPasswordChar = true;
            this.txtNewPwd2.UseSystemPasswordChar = true;
            this.AcceptButton = AddButton("保存", 150, 135, btnSave_Click);
            this.CancelButton = AddCloseButton("取消", 250, 135, DialogResult.Cancel);
        }

        internal IPwdPresenter Presenter { get; set; }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string msg;
            bool suc = this.Presenter.OnSave(this.txtOldPwd.Text, this.txtNewPwd1.Text, this.txtNewPwd2.Text, out msg);
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, suc ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            if (suc)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }

    /// <summary>
    /// 选择工具的启动文件：在线安装或选择本机的程序文件
    /// </summary>
    internal class SelectStartupFileView : DialogViewBase, ISelectStartupFileView
    {
        private Label lblInfo;
        private TextBox txtFile;
        private Button btnOnline;

        public SelectStartupFileView()
        {
            this.Text = "选择启动文件";
            this.ClientSize = new Size(440, 150);
            this.lblInfo = AddLabel(string.Empty, 20, 15, 400);
            this.txtFile = AddTextBox("txtFile", 20, 45, 300);
            AddButton("浏览...", 330, 43, btnBrowse_Click);
            this.btnOnline = AddCloseButton("在线安装", 130, 100, DialogResult.Yes);
            this.AcceptButton = AddCloseButton("确定", 230, 100, DialogResult.OK);
            this.CancelButton = AddCloseButton("取消", 330, 100, DialogResult.Cancel);
        }

        public void ShowViewUseDialog(string toolCode, string toolName, string exeName, bool canSetupOnline, out bool needSetupOnline, out string startupFile)
        {
            this.lblInfo.Text = "请选择“" + toolName + "”的启动文件（" + exeName + "）";
            this.btnOnline.Visible = canSetupOnline;
            DialogResult result = this.ShowDialog();
            needSetupOnline = result == DialogResult.Yes;
            startupFile = result == DialogResult.OK ? this.txtFile.Text.Trim() : string.Empty;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "程序文件|*.exe";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtFile.Text = dialog.FileName;
                }
            }
        }
    }
}
