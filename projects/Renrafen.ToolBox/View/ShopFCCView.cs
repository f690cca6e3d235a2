// ShopFCCView: the FCC shop dialog (配置FCC网店) of ShopFCCPresenter; no part holds it. Written from its presenter's calls: besides the shop's
// account, name and remark it takes the FCC sign-in (用户名, 密码) that the presenter's EditShop shows (SsUserName, SsPwd) and that the FCC order
// calls of APIFCCOrderService send (the shop's Sszgusername and Password).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopFCCView : XtraForm, Renrafen.ToolBox.Business.IView.Shop.IShopFCCView
    {
        private readonly TextBox txtAcount;
        private readonly TextBox txtShopName;
        private readonly TextBox txtUserName;
        private readonly TextBox txtPassword;
        private readonly TextBox txtRemark;
        private ShopViewEntity _viewEntity;

        public ShopFCCView()
        {
            txtAcount = AddField("网店账号：", 20);
            txtShopName = AddField("网店名称：", 55);
            txtUserName = AddField("用户名：", 90);
            txtPassword = AddField("密码：", 125);
            txtPassword.UseSystemPasswordChar = true;
            txtRemark = AddField("备注：", 160);
            Button btnSave = new Button { Text = "保存", Location = new Point(120, 200), Size = new Size(90, 28) };
            btnSave.Click += btnSave_Click;
            Button btnCancel = new Button { Text = "取消", Location = new Point(230, 200), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(420, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "配置FCC网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopFCCPresenter Presenter { get; set; }

        private TextBox AddField(string caption, int top)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(20, top + 3), Size = new Size(90, 20) });
            TextBox textBox = new TextBox { Location = new Point(120, top), Size = new Size(260, 21) };
            Controls.Add(textBox);
            return textBox;
        }

        public void OnSaveSuc()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity != null)
            {
                ErrInfoShow.ShowError(viewEntity);
            }
        }

        public bool ShowViewForAddShop()
        {
            _viewEntity = new ShopViewEntity();
            return Show(_viewEntity, true);
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            _viewEntity = viewEntity;
            return Show(viewEntity, false);
        }

        private bool Show(ShopViewEntity viewEntity, bool isNew)
        {
            txtAcount.Enabled = isNew;
            txtAcount.Text = viewEntity.Acount;
            txtShopName.Text = viewEntity.ShopName;
            txtUserName.Text = viewEntity.SsUserName;
            txtPassword.Text = viewEntity.SsPwd;
            txtRemark.Text = viewEntity.Remark;
            return ShowDialog() == DialogResult.OK;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            _viewEntity.ClearError();
            _viewEntity.Acount = txtAcount.Text.Trim();
            _viewEntity.ShopName = txtShopName.Text;
            _viewEntity.SsUserName = txtUserName.Text.Trim();
            _viewEntity.SsPwd = txtPassword.Text;
            _viewEntity.Remark = txtRemark.Text;
            Presenter.OnSave(_viewEntity);
        }
    }
}
