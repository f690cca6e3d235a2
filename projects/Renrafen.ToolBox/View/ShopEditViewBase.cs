using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 授权码方式配置网店的窗口：网店账号、网店名称、授权码、备注
    /// Shop dialog for the platforms set up by an authorization code. Save hands the entered shop
    /// to the platform's IShopPresenter.OnSave, which answers with OnSaveSuc or OnSaveFail.
    /// </summary>
    internal class ShopEditViewBase : XtraForm
    {
        private TextBox txtAcount;
        private TextBox txtShopName;
        private TextBox txtAuthCode;
        private TextBox txtRemark;
        private Button btnSave;
        private Button btnCancel;
        private ShopViewEntity _viewEntity = null;

        public ShopEditViewBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 平台编号（Sys_sysInfo 的 id）
        /// </summary>
        protected virtual int SysId
        {
            get { return 0; }
        }

        /// <summary>
        /// 保存时调用的网店设置 Presenter
        /// </summary>
        protected virtual IShopPresenter ShopPresenter
        {
            get { return null; }
        }

        private void InitializeComponent()
        {
            this.txtAcount = AddField("网店账号：", 20, "txtAcount");
            this.txtShopName = AddField("网店名称：", 55, "txtShopName");
            this.txtAuthCode = AddField("授权码：", 90, "txtAuthCode");
            this.txtRemark = AddField("备注：", 125, "txtRemark");

            this.btnSave = new Button();
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "保存";
            this.btnSave.Location = new Point(120, 165);
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.Click += new EventHandler(btnSave_Click);
            this.btnCancel = new Button();
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(230, 165);
            this.btnCancel.Size = new Size(90, 28);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 210);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "配置网店";
        }

        private TextBox AddField(string caption, int top, string name)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(20, top + 3);
            label.Size = new Size(90, 20);
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Location = new Point(120, top);
            textBox.Size = new Size(260, 21);
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            return textBox;
        }

        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = string.Empty;
            this.txtShopName.Text = string.Empty;
            this.txtAuthCode.Text = string.Empty;
            this.txtRemark.Text = string.Empty;
            _viewEntity = new ShopViewEntity();
            _viewEntity.SysId = this.SysId;
            return this.ShowDialog() == DialogResult.OK;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // 编辑时账号不可改
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txtRemark.Text = viewEntity.Remark;
            _viewEntity = viewEntity;
            return this.ShowDialog() == DialogResult.OK;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_viewEntity == null || this.ShopPresenter == null)
            {
                return;
            }
            _viewEntity.ClearError();
            _viewEntity.Acount = this.txtAcount.Text.Trim();
            _viewEntity.ShopName = this.txtShopName.Text;
            _viewEntity.AuthCode = this.txtAuthCode.Text.Trim();
            _viewEntity.Remark = this.txtRemark.Text;
            this.ShopPresenter.OnSave(_viewEntity);
        }
    }
}
