/*
 * A modal dialog that collects a shop name, merchant key and account credentials, gets an access
 * token and expiry from a remote authorize endpoint, and hands a filled ShopViewEntity to the
 * presenter. The presenter opens it through ShowViewForAddShop or ShowViewForEditShop. Both block
 * on ShowDialog and return true only when OnSaveSuc has set DialogResult to OK. Save validates the
 * inputs, calls BaseCheck, writes the results into ViewEntity and passes it to Presenter.OnSave.
 * The other buttons only open web pages in the default browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopJPView : XtraForm, IShopJPView, IViewBase
    {
        public ShopJPView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IView 成员

        /// <summary>
        /// DialogResult must be set before Close, because the Show methods read it after ShowDialog
        /// returns; it is the only place in this form that sets OK.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            ErrInfoShow.ShowError(ViewEntity);
        }

        /// <summary>
        /// Blanks every field so values from an earlier use of the same form instance do not carry
        /// over.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            txtShopName.Text = "";
            txt_renrafenUserName.Text = "";
            txt_renrafenPwd.Text = "";
            txtKey.Text = "";
            // Clearing the entity makes the next save build a new one instead of reusing one from
            // an earlier edit.
            ViewEntity = null;
            ShowDialog();
            if (DialogResult == DialogResult.OK)
                return true;
            return false;
        }

        /// <summary>
        /// Keeping the caller's entity as ViewEntity means a successful save writes the new values
        /// into that same object. A null argument throws on the first property read.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            txtShopName.Text = viewEntity.ShopName;
            txt_renrafenUserName.Text = viewEntity.SsUserName;
            txt_renrafenPwd.Text = viewEntity.SsPwd;
            txtKey.Text = viewEntity.Remark;
            ViewEntity = viewEntity;
            ShowDialog();
            if (DialogResult == DialogResult.OK)
                return true;
            return false;
        }

        #endregion

        #region IMvp-V 成员

        /// <summary>
        /// Must be set before Save is clicked, since btnSave_Click calls it without a null check.
        /// </summary>
        public IShopJPPresenter Presenter { get; set; }


        private ShopViewEntity _viewEntity = null;

        /// <summary>
        /// The getter creates an empty entity on first use, so after ShowViewForAddShop clears it,
        /// saving still has an object to fill.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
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

        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
        }

        #endregion
        #region 页面事件

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string myUrl = "http://www.vendor-portal.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(myUrl);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string myUrl = "http://www.vendor-portal.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(myUrl);
        }

        private void btnGetUCodeSecret_Click(object sender, EventArgs e)
        {
            string myUrl = "https://seller.juanpi.com/index/sendmanage";
            UrlUtil.OpenUrlUseDefaultBrowser(myUrl);
        }

        /// <summary>
        /// Closing a modal form without setting DialogResult leaves it at Cancel, so the Show
        /// method returns false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as empty, and the trimmed values are what
            // get saved.
            string shopName = txtShopName.Text.Trim();
            string key = txtKey.Text.Trim();
            string renrafenUserName = txt_renrafenUserName.Text.Trim();
            string renrafenPwd = txt_renrafenPwd.Text.Trim();

            // Fields are checked in screen order, and only the first empty one is reported before
            // returning.
            if (string.IsNullOrEmpty(shopName)) {
                XtraMessageBox.Show("请输入网店帐号");
                return;
            }
            if (string.IsNullOrEmpty(key))
            {
                XtraMessageBox.Show("请输入商户Key");
                return;
            }
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                XtraMessageBox.Show("请输入星云帐号");
                return;
            }
            if (string.IsNullOrEmpty(renrafenPwd))
            {
                XtraMessageBox.Show("请输入星云密码");
                return;
            }

            string token = string.Empty;
            DateTime expireTime = DateTime.MinValue;
            // The remote call happens only after all four fields pass, and on failure nothing is
            // written to the entity.
            bool success = BaseCheck(out token, out expireTime);
            if (!success) {
                XtraMessageBox.Show("授权错误，请重试");
                return;
            }

            ViewEntity.W2_expires_in = expireTime;
            // Acount and ShopName both take the shop name.
            ViewEntity.Acount = shopName;
            ViewEntity.ShopName = shopName;
            ViewEntity.Remark = key;
            ViewEntity.AuthCode = token;
            ViewEntity.SsUserName = renrafenUserName;
            ViewEntity.SsPwd = renrafenPwd;
            ViewEntity.SysId = 24;

            Presenter.OnSave(ViewEntity);
        }

        /// <summary>
        /// Posts secret, scope and type as form fields to the authorize endpoint. It succeeds only
        /// when the reply has status "1" and a data object with both token and expire. Any
        /// exception, including a failed cast below, is logged and leaves token empty.
        /// </summary>
        private bool BaseCheck(out string token, out DateTime expireTime)
        {
            token = string.Empty;
            expireTime = DateTime.MinValue;
            CaldeRel.WebUtils webUtils = new CaldeRel.WebUtils();
            IDictionary<string, string> findPara = new Dictionary<string, string>();
            findPara.Add("secret", JPAppInfo.JPAppKey);
            findPara.Add("scope", "order_list,order_info,send_goods,get_goods_inventory,update_goods_inventory,"
                + "sgoods_list,sgoods_info,aftersale_list,aftersale_detail,"
                + "aftersale_handle,aftersale_refusereason");
            findPara.Add("type", "json");
            try
            {
                var jsonResult = webUtils.DoPost("https://open.juanpi.com/erpapi/authorize", findPara);
                if (!string.IsNullOrEmpty(jsonResult))
                {
                    // The casts throw InvalidCastException if data or status has an unexpected
                    // JSON shape. The catch below turns that into a false result.
                    var oJson = (JObject)JsonConvert.DeserializeObject(jsonResult);
                    var data = (JObject)oJson["data"];
                    var v_status = (JValue)oJson["status"];

                    // Status is compared as a string, so both a numeric 1 and a string "1" pass.
                    if (v_status != null && data != null && DataConvert.ToString(v_status.Value) == "1")
                    {
                        var expire = (JValue)data["expire"];
                        var jToken = (JValue)data["token"];

                        if (expire != null && jToken != null)
                        {
                            // token is assigned before the expiry is parsed. If parsing throws,
                            // the method still returns true with expireTime at DateTime.MinValue.
                            token = DataConvert.ToString(jToken.Value);
                            expireTime = StampToDateTime(DataConvert.ToString(expire.Value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // Success is judged by the token alone, not by the expiry.
            if (string.IsNullOrEmpty(token))
                return false;
            return true;
        }
        /// <summary>
        /// Treats timeStamp as whole seconds since the Unix epoch, converted to local time.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies seconds by 10,000,000 to get ticks. For example,
            // "60" becomes 600000000 ticks, which is one minute. A non-numeric or empty stamp
            // throws FormatException.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        #endregion


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }


        private void btnOrder_Click(object sender, EventArgs e)
        {
            string myUrl = "http://www.vendor-portal.example/services/Service.aspx?id=50";
            UrlUtil.OpenUrlUseDefaultBrowser(myUrl);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string helpUrl = "http://www.vendor-portal.example/help/4111.html";
            UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);

        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, positions and wires every control. The help link is bound to
        /// linkLabel1_LinkClicked_1, so the empty linkLabel1_LinkClicked is never attached here.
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
            this.btnGetUCodeSecret = new DevExpress.XtraEditors.SimpleButton();
            this.txtKey = new DevExpress.XtraEditors.TextEdit();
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
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).BeginInit();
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
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.btnGetUCodeSecret);
            this.groupBox1.Controls.Add(this.txtKey);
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
            this.labelControl4.Location = new System.Drawing.Point(35, 163);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(144, 14);
            this.labelControl4.TabIndex = 89;
            this.labelControl4.Text = "新注册用户可免费试用七天";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(311, 152);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 88;
            this.btnOrder.Text = "订购云店宝";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(13, 68);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(312, 14);
            this.labelControl3.TabIndex = 87;
            this.labelControl3.Text = "以下请先【单击右边链接】，然后根据打开的帮助文档获取";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(35, 143);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(252, 14);
            this.labelControl2.TabIndex = 86;
            this.labelControl2.Text = "以下为星云账号，订购云店宝卷皮版本时会用到";
            // 
            // btnGetUCodeSecret
            // 
            this.btnGetUCodeSecret.Location = new System.Drawing.Point(304, 100);
            this.btnGetUCodeSecret.Name = "btnGetUCodeSecret";
            this.btnGetUCodeSecret.Size = new System.Drawing.Size(125, 25);
            this.btnGetUCodeSecret.TabIndex = 83;
            this.btnGetUCodeSecret.Text = "获取商户Key";
            this.btnGetUCodeSecret.Click += new System.EventHandler(this.btnGetUCodeSecret_Click);
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(84, 102);
            this.txtKey.Name = "txtKey";
            this.txtKey.Properties.PasswordChar = '*';
            this.txtKey.Size = new System.Drawing.Size(214, 21);
            this.txtKey.TabIndex = 2;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(28, 105);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(57, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 79;
            this.renrafenLabel1.Text = "商户Key*";
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(311, 228);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 78;
            this.btn_getSecretBack.Text = "找回星云密码";
            this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(311, 191);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 77;
            this.btn_regist.Text = "注册星云账号";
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
            this.txt_renrafenUserName.Location = new System.Drawing.Point(84, 192);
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
            this.renrafenLabel11.Text = "星云网密码*";
            // 
            // renrafenLabel10
            // 
            this.renrafenLabel10.AutoSize = true;
            this.renrafenLabel10.Location = new System.Drawing.Point(8, 195);
            this.renrafenLabel10.Name = "renrafenLabel10";
            this.renrafenLabel10.ShowSuffix = true;
            this.renrafenLabel10.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel10.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel10.SuffixText = "*";
            this.renrafenLabel10.TabIndex = 73;
            this.renrafenLabel10.Text = "星云网账号*";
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
            this.renrafenLabel2.Location = new System.Drawing.Point(32, 34);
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
            this.txtShopName.Location = new System.Drawing.Point(85, 31);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(309, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(332, 68);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(103, 14);
            this.linkLabel1.TabIndex = 90;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "点击查看帮助文档";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // ShopJPView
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
            this.Name = "ShopJPView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "卷皮店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;
        private DevExpress.XtraEditors.SimpleButton btn_regist;
        private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;
        private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel11;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel10;
        private DevExpress.XtraEditors.TextEdit txtKey;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private DevExpress.XtraEditors.SimpleButton btnGetUCodeSecret;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.LinkLabel linkLabel1;

        #endregion

    }
}
