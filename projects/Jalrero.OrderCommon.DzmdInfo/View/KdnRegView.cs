// The kdniao member-registration dialog that KdnRegPresenter opens (no part holds it): name, mobile and shop address, sent through
// the presenter's Reg.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class KdnRegView : XtraForm
    {
        private readonly TextBox txtName;
        private readonly TextBox txtMobile;
        private readonly TextBox txtSiteUrl;

        public IKdnRegPresenter Presenter;

        public KdnRegView()
        {
            this.Text = "快递鸟账号注册";
            this.ClientSize = new Size(360, 180);
            this.StartPosition = FormStartPosition.CenterParent;
            txtName = AddField("姓名：", "txtName", 20);
            txtMobile = AddField("手机号：", "txtMobile", 55);
            txtSiteUrl = AddField("网店地址：", "txtSiteUrl", 90);
            Button btnReg = new Button { Name = "btnReg", Text = "注册", Location = new Point(150, 135) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(250, 135), DialogResult = DialogResult.Cancel };
            btnReg.Click += btnReg_Click;
            this.Controls.AddRange(new Control[] { btnReg, btnCancel });
            this.CancelButton = btnCancel;
        }

        private TextBox AddField(string label, string name, int top)
        {
            this.Controls.Add(new Label { Text = label, Location = new Point(20, top + 3), AutoSize = true });
            TextBox box = new TextBox { Name = name, Location = new Point(110, top), Width = 220 };
            this.Controls.Add(box);
            return box;
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0 || txtMobile.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请填写姓名和手机号", "提示");
                return;
            }
            string msg = Presenter.Reg(txtName.Text.Trim(), txtMobile.Text.Trim(), txtSiteUrl.Text.Trim(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            XtraMessageBox.Show(msg, "提示");
            if (msg == "注册成功")
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
