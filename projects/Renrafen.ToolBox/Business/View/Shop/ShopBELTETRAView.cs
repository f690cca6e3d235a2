/*
 * A modal dialog collects a shop name, an app key and secret, and an account name and password,
 * then passes them to a presenter to save. Callers open it through ShowViewForAddShop or
 * ShowViewForEditShop, which fill the text boxes, pick the entity to write into, and block until
 * the dialog closes. The save button checks the trimmed inputs, copies them into the entity behind
 * the ViewEntity property and calls Presenter.OnSave. Only OnSaveSuc sets DialogResult to OK, so
 * the show methods report success only after it runs. The remaining buttons and the link open web
 * pages in the default browser.
 */
#region using
using System;
using System.Management;
using DevExpress.XtraEditors;
using DevExpress.Utils.Win;
using DevExpress.Utils;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using Renrafen.ToolBox.DI;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using csExWB;
using Renrafen.CommonUtil;
#endregion
namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopBELTETRAView : DevExpress.XtraEditors.XtraForm, IShopBELTETRAView, IViewBase
    {
        /// <summary>
        /// Backing field for ViewEntity; it is null until first read or assignment, and
        /// ShowViewForAddShop resets it to null.
        /// </summary>
        private ViewEntity.ShopViewEntity _viewEntity = null;

        #region 构造
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;
        private DevExpress.XtraEditors.SimpleButton btn_regist;
        private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;
        private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;
        private RenrafenLabel renrafenLabel11;
        private RenrafenLabel renrafenLabel10;
        private DevExpress.XtraEditors.TextEdit txtSecret;
        private DevExpress.XtraEditors.TextEdit txtUCode;
        private RenrafenLabel renrafenLabel3;
        private RenrafenLabel renrafenLabel1;
        private DevExpress.XtraEditors.SimpleButton btnGetUCodeSecret;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.ComponentModel.IContainer components = null;
        #endregion
        public ShopBELTETRAView()
        {
            // Creates every control field, so it must run before the icon is set or any control is
            // touched.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        public void OnSaveSuc()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();          
        }
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null argument shows nothing; otherwise the error shown is for the form's own
            // ViewEntity, which after an edit is the object given to ShowViewForEditShop.
            if (viewEntity == null)
                return;

            ErrInfoShow.ShowError(ViewEntity);
        }

        public bool ShowViewForAddShop()
        {
            txtShopName.Text = "";
            txt_renrafenUserName.Text = "";
            txt_renrafenPwd.Text = "";
            txtUCode.Text = "";
            txtSecret.Text = "";
            // Clearing the entity makes the getter build a fresh one on the first save, so an add
            // never writes into the entity left from an earlier edit.
            this.ViewEntity = null;
            this.ShowDialog();
            // ShowDialog blocks until the form closes, and only OnSaveSuc sets OK, so cancelling
            // or closing the window yields false.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtShopName.Text = viewEntity.ShopName;
            txt_renrafenUserName.Text = viewEntity.SsUserName;
            txt_renrafenPwd.Text = viewEntity.SsPwd;
            this.txtUCode.Text = viewEntity.AppKey;
            this.txtSecret.Text = viewEntity.AppSecret;

            // Keeps the caller's entity so that saving writes the edited values into it instead of
            // into a new one.
            this.ViewEntity = viewEntity;
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public IShopBELTETRAPresenter Presenter { get; set; }

        #region ViewEntity
        /// <summary>
        /// 实体对象
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazily creates an entity on first read, so btnSave_Click always has an object to
                // fill even when ShowViewForAddShop set it to null.
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// 将控件绑定到实体
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
        }
        #endregion

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string pageUrl = "http://www.shop-assistant.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(pageUrl);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string pageUrl = "http://www.shop-assistant.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(pageUrl);
        }

        /// <summary>
        /// Like the other link handlers, it only opens a fixed page in the default browser and
        /// changes no form state.
        /// </summary>
        private void btnGetUCodeSecret_Click(object sender, EventArgs e)
        {
            string pageUrl = "https://seller.chuchutong.com/sqe.php?s=/Shop/view_erp";
            UrlUtil.OpenUrlUseDefaultBrowser(pageUrl);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves it not OK, so the calling show method
            // returns false.
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string acount = txtShopName.Text.Trim();     
            string appKey = txtUCode.Text.Trim();
            string appSecret = txtSecret.Text.Trim();  
            string renrafenUserName = txt_renrafenUserName.Text.Trim();
            string renrafenPwd = txt_renrafenPwd.Text.Trim();

            // Fields are checked in the order shop name, key, secret, account name, password; the
            // first one that is empty after trimming shows its message and stops, so a blank key
            // and a blank secret report only the key.
            if (string.IsNullOrEmpty(acount))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入网店帐号");
                return;
            }
            if (string.IsNullOrEmpty(appKey))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入授权ID");
                return;
            }
            if (string.IsNullOrEmpty(appSecret))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入授权秘钥");
                return;
            }
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入云帮帐号");
                return;
            }
            if (string.IsNullOrEmpty(renrafenPwd))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入云帮密码");
                return;
            }
            // The same shop name text fills both Acount and ShopName.
            ViewEntity.Acount = acount;
            ViewEntity.ShopName = acount;
            ViewEntity.AppKey = appKey;
            ViewEntity.AppSecret = appSecret;
            ViewEntity.SsUserName = renrafenUserName;
            ViewEntity.SsPwd = renrafenPwd;
            // Presenter must be assigned before save is clicked; the dialog stays open after this
            // call and closes only if OnSaveSuc is called.
            Presenter.OnSave(ViewEntity);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, when one exists, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the password box masks input with '*', and the tab order runs shop
        /// name 1, key 2, secret 3, account name 4, password 5, then save 12 and cancel 13.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnGetUCodeSecret = new DevExpress.XtraEditors.SimpleButton();
            this.txtSecret = new DevExpress.XtraEditors.TextEdit();
            this.txtUCode = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btn_getSecretBack = new DevExpress.XtraEditors.SimpleButton();
            this.btn_regist = new DevExpress.XtraEditors.SimpleButton();
            this.txt_renrafenPwd = new DevExpress.XtraEditors.TextEdit();
            this.txt_renrafenUserName = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel11 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel10 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(269, 272);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(355, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.btnGetUCodeSecret);
            this.groupBox1.Controls.Add(this.txtSecret);
            this.groupBox1.Controls.Add(this.txtUCode);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.btn_getSecretBack);
            this.groupBox1.Controls.Add(this.btn_regist);
            this.groupBox1.Controls.Add(this.txt_renrafenPwd);
            this.groupBox1.Controls.Add(this.txt_renrafenUserName);
            this.groupBox1.Controls.Add(this.renrafenLabel11);
            this.groupBox1.Controls.Add(this.renrafenLabel10);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 266);
            this.groupBox1.TabIndex = 14;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(35, 178);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(144, 14);
            this.labelControl4.TabIndex = 89;
            this.labelControl4.Text = "新注册用户可免费试用七天";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(311, 167);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 88;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(35, 51);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(360, 14);
            this.labelControl3.TabIndex = 87;
            this.labelControl3.Text = "以下两个参数请先【单击右边按钮】，然后根据打开的帮助文档获取";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(35, 158);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(264, 14);
            this.labelControl2.TabIndex = 86;
            this.labelControl2.Text = "以下为云帮账号，订购易掌柜拼多多版本时会用到";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(313, 132);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(103, 14);
            this.linkLabel1.TabIndex = 85;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "点击查看帮助文档";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(316, 113);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 14);
            this.labelControl1.TabIndex = 84;
            this.labelControl1.Text = "不知道如何获取？";
            // 
            // btnGetUCodeSecret
            // 
            this.btnGetUCodeSecret.Location = new System.Drawing.Point(308, 83);
            this.btnGetUCodeSecret.Name = "btnGetUCodeSecret";
            this.btnGetUCodeSecret.Size = new System.Drawing.Size(121, 25);
            this.btnGetUCodeSecret.TabIndex = 83;
            this.btnGetUCodeSecret.Text = "获取APPKEY/APPSECRET";
            this.btnGetUCodeSecret.Click += new System.EventHandler(this.btnGetUCodeSecret_Click);
            // 
            // txtSecret
            // 
            this.txtSecret.Location = new System.Drawing.Point(85, 122);
            this.txtSecret.Name = "txtSecret";
            this.txtSecret.Size = new System.Drawing.Size(214, 21);
            this.txtSecret.TabIndex = 3;
            // 
            // txtUCode
            // 
            this.txtUCode.Location = new System.Drawing.Point(84, 85);
            this.txtUCode.Name = "txtUCode";
            this.txtUCode.Size = new System.Drawing.Size(214, 21);
            this.txtUCode.TabIndex = 2;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(9, 125);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(78, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 80;
            this.renrafenLabel3.Text = "APPSECRET*";
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(31, 90);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(57, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 79;
            this.renrafenLabel1.Text = "APPKEY*";
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(311, 228);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 78;
            this.btn_getSecretBack.Text = "找回云帮密码";
            this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(311, 199);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 77;
            this.btn_regist.Text = "注册云帮账号";
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // txt_renrafenPwd
            // 
            this.txt_renrafenPwd.Location = new System.Drawing.Point(85, 228);
            this.txt_renrafenPwd.Name = "txt_renrafenPwd";
            this.txt_renrafenPwd.Properties.PasswordChar = '*';
            this.txt_renrafenPwd.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenPwd.TabIndex = 5;
            // 
            // txt_renrafenUserName
            // 
            this.txt_renrafenUserName.Location = new System.Drawing.Point(84, 200);
            this.txt_renrafenUserName.Name = "txt_renrafenUserName";
            this.txt_renrafenUserName.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenUserName.TabIndex = 4;
            // 
            // renrafenLabel11
            // 
            this.renrafenLabel11.AutoSize = true;
            this.renrafenLabel11.Location = new System.Drawing.Point(8, 230);
            this.renrafenLabel11.Name = "renrafenLabel11";
            this.renrafenLabel11.ShowSuffix = true;
            this.renrafenLabel11.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel11.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel11.SuffixText = "*";
            this.renrafenLabel11.TabIndex = 74;
            this.renrafenLabel11.Text = "云帮网密码*";
            // 
            // renrafenLabel10
            // 
            this.renrafenLabel10.AutoSize = true;
            this.renrafenLabel10.Location = new System.Drawing.Point(8, 203);
            this.renrafenLabel10.Name = "renrafenLabel10";
            this.renrafenLabel10.ShowSuffix = true;
            this.renrafenLabel10.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel10.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel10.SuffixText = "*";
            this.renrafenLabel10.TabIndex = 73;
            this.renrafenLabel10.Text = "云帮网账号*";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 265);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(32, 17);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "店铺名*";
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(85, 14);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(309, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // ShopBELTETRAView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 307);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopBELTETRAView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "楚楚通店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string pageUrl = "http://www.shop-assistant.example/help/4070.html";
            UrlUtil.OpenUrlUseDefaultBrowser(pageUrl);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string pageUrl = "http://www.shop-assistant.example/services/Service.aspx?id=45";
            UrlUtil.OpenUrlUseDefaultBrowser(pageUrl);
        }
    }
}
