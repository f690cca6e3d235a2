/*
 * A modal WinForms dialog, built on DevExpress, that collects a shop's settings: a shop name, an
 * access code, an interface secret, and an account username and password. The caller opens it
 * through ShowViewForAddShop, which starts with blank fields, or ShowViewForEditShop, which fills
 * them from an existing entity. Both block in ShowDialog and return true only if the form closes
 * with DialogResult.OK. Save checks the trimmed inputs, copies them into ViewEntity and passes it
 * to Presenter.OnSave. Only OnSaveSuc sets OK and closes the form; OnSaveFail shows errors and
 * leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopPDDView :  XtraForm,IShopPDDView
    {
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private SimpleButton btn_getSecretBack;
        private SimpleButton btn_regist;
        private TextEdit txt_renrafenPwd;
        private TextEdit txt_renrafenUserName;
        private ToolBox.Controls.RenrafenLabel renrafenLabel11;
        private ToolBox.Controls.RenrafenLabel renrafenLabel10;
        private TextEdit txtSecret;
        private TextEdit txtUCode;
        private ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private SimpleButton btnGetUCodeSecret;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private LinkLabel linkLabel1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private SimpleButton btnOrder;
        private DevExpress.XtraEditors.LabelControl labelControl4;

        /// <summary>
        /// Backing field for ViewEntity. It is null in add mode until the getter first runs, and it
        /// holds the caller's object in edit mode.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        private System.ComponentModel.IContainer components = null;


        #region 构造函数

        public ShopPDDView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #endregion


        #region IShopView接口实现


           #region IShopView接口实现

        /// <summary>
        /// Setting DialogResult to OK before Close is what makes ShowViewForAddShop and
        /// ShowViewForEditShop return true.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            // Errors are shown for the form's own ViewEntity, not for the argument; the argument
            // only decides, through the null check above, whether anything is shown.
            ErrInfoShow.ShowError(this.ViewEntity);

        }

        /// <summary>
        /// Setting ViewEntity to null means the first read in btnSave_Click creates a new, empty
        /// entity, so nothing from an earlier edit carries over.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtShopName.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";
            this.txtUCode.Text = "";
            this.txtSecret.Text = "";
            this.ViewEntity = null;
            ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
                return false; 
        }

        /// <summary>
        /// viewEntity must not be null, since it is dereferenced at once. Remark holds the access
        /// code and AuthCode holds the interface secret, the same mapping btnSave_Click writes
        /// back.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtShopName.Text = viewEntity.ShopName;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;

            this.txtUCode.Text = viewEntity.Remark;
            this.txtSecret.Text = viewEntity.AuthCode;


            // Keeping the caller's object means Save overwrites the fields of that same instance
            // rather than building a new one.
            this.ViewEntity = viewEntity;
            ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
                return false; 
        }

        #endregion

        /// <summary>
        /// Must be assigned before the user clicks Save, because btnSave_Click calls OnSave on it
        /// without a null check.
        /// </summary>
        public IShopPDDPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Lazy getter: each read while the field is null creates and stores a new ShopViewEntity,
        /// so later reads return that same instance.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                if (this._viewEntity == null)
                {
                    this._viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(this._viewEntity);
                }
                return this._viewEntity;

            }
            set
            {
                this._viewEntity = value;
                RegisterCtlToShopViewEntity(this._viewEntity);
            } 
        }

        /// <summary>
        /// Only checks for null. No control is bound to the entity here, so values move between
        /// form and entity only in ShowViewForEditShop and btnSave_Click.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// This handler and the next four only open a fixed address in the default browser and
        /// change no form state.
        /// </summary>
        private void btn_regist_Click(object sender, EventArgs e)
        {

            string url = "http://www.vendor-portal.example/Reg.aspx";

            UrlUtil.OpenUrlUseDefaultBrowser(url);

        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {

            string url = "http://www.vendor-portal.example/RegPsw.aspx";

            UrlUtil.OpenUrlUseDefaultBrowser(url);

        }

        private void btnGetUCodeSecret_Click(object sender, EventArgs e)
        {
            string url = "http://mms.pinduoduo.com/Pdd.html#/ERPSystem/CommonAPI";


            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
         /// <summary>
         /// Closes without setting DialogResult; a modal form closed this way reports Cancel, so
         /// the ShowView methods return false.
         /// </summary>
         private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            //验证数据的有效性


            string acount = txtShopName.Text.Trim();
            // Every field, passwords included, is trimmed, so leading or trailing spaces are never
            // saved. For example, "  abc " is stored as "abc".
            string ucode = this.txtUCode.Text.Trim();
            string secret = this.txtSecret.Text.Trim();
            string renrafenUserName = this.txt_renrafenUserName.Text.Trim();
            string renrafenPwd = this.txt_renrafenPwd.Text.Trim();


            // The checks run in on-screen order, and only the first empty field is reported. For
            // example, if the shop name is "   " it trims to empty, the shop account prompt
            // appears, and the method returns before any later field is checked.
            if (string.IsNullOrEmpty(acount))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入网店帐号");
                return;
            }
            else if (string.IsNullOrEmpty(ucode))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入接入码");
                return;
            }
            else if (string.IsNullOrEmpty(secret))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入接口密码");
                return;
            }
            else if (string.IsNullOrEmpty(renrafenUserName))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入云帆帐号");
                return;
            }
            else if (string.IsNullOrEmpty(renrafenPwd))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入云帆密码");
                return;
            }


            // The same trimmed text goes into both Acount and ShopName.
            ViewEntity.Acount = acount;
            ViewEntity.ShopName = acount;
            this.ViewEntity.Remark = ucode;
            this.ViewEntity.AuthCode = secret;
            this.ViewEntity.SsUserName = renrafenUserName;
            this.ViewEntity.SsPwd = renrafenPwd;

            // The form stays open after this call; it closes only if the presenter calls
            // OnSaveSuc.
            this.Presenter.OnSave(this.ViewEntity);
           
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //导航到帮助文档
            string url = "http://www.vendor-portal.example/help/3992.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor-portal.example/services/Service.aspx?id=40";
            UrlUtil.OpenUrlUseDefaultBrowser(url);

        }
        #endregion
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container only when disposing is true, then lets the
            // base form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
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
            this.labelControl2.Text = "以下为云帆账号，订购易掌柜拼多多版本时会用到";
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
            this.btnGetUCodeSecret.Location = new System.Drawing.Point(304, 83);
            this.btnGetUCodeSecret.Name = "btnGetUCodeSecret";
            this.btnGetUCodeSecret.Size = new System.Drawing.Size(125, 25);
            this.btnGetUCodeSecret.TabIndex = 83;
            this.btnGetUCodeSecret.Text = "获取接入码/接口密码";
            this.btnGetUCodeSecret.Click += new System.EventHandler(this.btnGetUCodeSecret_Click);
            // 
            // txtSecret
            // 
            this.txtSecret.Location = new System.Drawing.Point(85, 122);
            this.txtSecret.Name = "txtSecret";
            this.txtSecret.Properties.PasswordChar = '*';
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
            this.renrafenLabel3.Location = new System.Drawing.Point(16, 125);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 80;
            this.renrafenLabel3.Text = "接口密码*";
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(28, 88);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 79;
            this.renrafenLabel1.Text = "接入码*";
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(311, 228);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 78;
            this.btn_getSecretBack.Text = "找回云帆密码";
            this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(311, 199);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 77;
            this.btn_regist.Text = "注册云帆账号";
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
            this.renrafenLabel11.Text = "云帆网密码*";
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
            this.renrafenLabel10.Text = "云帆网账号*";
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
            // ShopPDDView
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
            this.Name = "ShopPDDView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拼多多店铺配置";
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

        #endregion

       

    }
}
