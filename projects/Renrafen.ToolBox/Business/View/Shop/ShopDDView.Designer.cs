namespace Renrafen.ToolBox.Business.View.Shop
{
    using System;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using System.Drawing;
	using System.Data;
	using Renrafen.CommonUtil;
	using DevExpress.XtraEditors;
	using Renrafen.ToolBox.Common;
	using Renrafen.ToolBox.Business.Service.Cache;
    using Renrafen.ToolBox.DbEntity.DataInterface;
    
	
		/// <summary>
	///当当店铺配置的View
	/// </summary>
    internal class ShopDDView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.Business.IView.Shop.IShopDDView, Renrafen.ToolBox.Common.IViewBase
    {
        private Label label3;
        private Label label2;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private Label label4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private TextBox txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private LinkLabel lnkGetAuthCodeHelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
		private Renrafen.ToolBox.ViewEntity.ShopViewEntity _viewEntity = null;
        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
        private LinkLabel linkLabel1;
        private System.ComponentModel.IContainer components = null;
	    
        
        public ShopDDView()
        {
            InitializeComponent();

            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        
        #region IShopDDView 成员
        
        public void OnSaveSuc()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {

			if(viewEntity == null)return;
            ErrInfoShow.ShowError(ViewEntity);

        }

        //增加店铺
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            this.ViewEntity = null;
            this.lblAuthcodeInfo.Visible = false;

            this.ShowDialog();
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;               
            }
            return false;
        }

        //编辑店铺
        public bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.ViewEntity = viewEntity;
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else {
                this.lblAuthcodeInfo.Visible = false; 
            }

            
            this.ShowDialog();
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

		public Renrafen.ToolBox.Business.IPresenter.Shop.IShopDDPresenter Presenter{get;set;}
        
		/// <summary>
		///关联店铺的视图实体和界面控件
		/// </summary>
		/// <param name="viewEntity">视图实体</param>        
		private void RegisterCtlToShopViewEntity(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
		{

			if(viewEntity == null)return;
			viewEntity.RelativePropertyToControl("Acount",this.txtAcount);
			viewEntity.RelativePropertyToControl("ShopName",this.txtShopName);
			viewEntity.RelativePropertyToControl("AuthCode",this.txtAuthCode);

		}
        
		/// <summary>
		///返回或设置当前ShopViewEntity
		/// </summary>
		private Renrafen.ToolBox.ViewEntity.ShopViewEntity   ViewEntity
		{
			get
			{
				if(_viewEntity == null)
				{
					_viewEntity = new Renrafen.ToolBox.ViewEntity.ShopViewEntity();

					//关联视图实体和界面控件
					RegisterCtlToShopViewEntity(_viewEntity);
				}
				return _viewEntity;
			}
			set
			{
				_viewEntity = value;
				//关联视图实体和界面控件
				RegisterCtlToShopViewEntity(_viewEntity);
			}
		}
        #endregion
        
		private void btnOrder_Click(object sender, System.EventArgs e)
		{
            string url = "http://fuwu.dangdang.com/appdetail?app_id=YOUR_DD_APP_ID";
            
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);

		}

        public string GetRedirectUrl()
        {
            string redirectUrl = "http://auth.vendor.example/DD.aspx";
            string url = "http://oauth.dangdang.com/authorize?responseType=persistentToken&appId=" + DDAppInfo.DDAppKey + "&redirectUrl=" + redirectUrl;
            return url;
        }
    
        
		private void btnGetAuthCode_Click(object sender, System.EventArgs e)
		{
            string url = GetRedirectUrl();
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);

		}

		private void btnPaste_Click(object sender, System.EventArgs e)
		{
            this.txtAuthCode.Text = "";
            string clipboardText = null;
            try
            {
                clipboardText = System.Windows.Forms.Clipboard.GetText();
            }
            catch
            { 
                
            }
           
            if (!string.IsNullOrEmpty(clipboardText))
            {
                this.txtAuthCode.Text = clipboardText;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
            string token = string.Empty;
            DateTime recalc_session_expiry_time = DateTime.MinValue;
            int expires_in = 0;
            string refresh_token = string.Empty;
            string shopId = string.Empty;
            string shopName = string.Empty;
            string sign = string.Empty;
            int re_expires_in = 0;
           
            
            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入当当网店帐号");
                return;
            }
           
            bool hasToken = (txtAuthCode.Text.Trim().IndexOf("accessToken=",StringComparison.OrdinalIgnoreCase) >= 0);
            bool bRet = BaseCheck(out token, out shopId, out  recalc_session_expiry_time, out expires_in, out  refresh_token, out re_expires_in,out shopName,out sign);
            if (!bRet)
                return;
            
            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.UserId = Renrafen.CommonUtil.DataConvert.ToLong(shopId);
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.SysId = 13;

            if (hasToken)
            {
                if (this.txtShopName.Text.Trim() != shopName)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("网店名称与授权码不匹配，请检查后重试");
                    return;
                }
                this.ViewEntity.Remark = refresh_token;
                this.ViewEntity.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(expires_in));
                this.ViewEntity.W2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(re_expires_in));
                this.ViewEntity.OrderDeadLine = this.ViewEntity.W2_expires_in;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
                this.ViewEntity.AuthCode = txtAuthCode.Text.Trim();
            }
            Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity = this.ViewEntity;
            this.Presenter.OnSave(viewEntity);
		}


        private bool BaseCheck(
            out string token,
            out string shopId,
                    out DateTime re_expires_time,
                    out int expires_in,
                    out string refresh_token,
                    out int re_expires_in,
                    out string shopName,
                    out string sign
         )
        {
            bool ret = true;
            token = string.Empty;
            refresh_token = string.Empty;
            re_expires_in = 0;
            shopId = "";
            re_expires_time = DateTime.MinValue;
            expires_in = 0;
            shopName = "";
            sign = "";

            string str = this.txtAuthCode.Text.Trim();
            str = System.Web.HttpUtility.UrlDecode(str, System.Text.Encoding.GetEncoding("UTF-8"));

            if (string.IsNullOrEmpty(str))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }
            int expiresTime = 0;
            var pos = str.IndexOf("accessToken=", StringComparison.OrdinalIgnoreCase);
            
                if (pos >= 0) {
                    token = str.Substring(pos + 12);
                    expiresTime = token.IndexOf("&"); 
                    if (expiresTime > 0)
                        token = token.Substring(0, expiresTime);
                }

                pos = str.IndexOf("shop_id=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0) {
                    shopId = str.Substring(pos + 8);
                    expiresTime = shopId.IndexOf("&");
                    if (expiresTime > 0)
                        shopId = shopId.Substring(0, expiresTime);
                }

                pos = str.IndexOf("re_expires_time=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    re_expires_time = DataConvert.ToDateTime(str.Substring(pos + 16));

                    expiresTime = str.Substring(pos + 16).IndexOf("&");
                    if (expiresTime > 0)
                        re_expires_time = DataConvert.ToDateTime(str.Substring(pos + 16).Substring(0, expiresTime));
                }
                
                pos = str.IndexOf("re_expires_in=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    re_expires_in = DataConvert.ToInt(str.Substring(pos + 14));
                    expiresTime = str.Substring(pos + 14).IndexOf("&");
                    if (expiresTime > 0)
                        re_expires_in = DataConvert.ToInt(str.Substring(pos + 14).Substring(0, expiresTime));
                }
                
                pos = str.IndexOf("&expires_in=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    expires_in = DataConvert.ToInt(str.Substring(pos + 12));
                    expiresTime = str.Substring(pos + 12).IndexOf("&");
                    if (expiresTime > 0)
                        expires_in = DataConvert.ToInt(str.Substring(pos + 12).Substring(0, expiresTime));
                }

                pos = str.IndexOf("shop_name=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    shopName = str.Substring(pos + 10);
                    expiresTime = shopName.IndexOf("&");
                    if (expiresTime > 0)
                        shopName = shopName.Substring(0, expiresTime);
                }

                pos = str.IndexOf("refresh_token=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    refresh_token = str.Substring(pos + 14);
                    expiresTime = refresh_token.IndexOf("&");
                    if (expiresTime > 0)
                        refresh_token = refresh_token.Substring(0, expiresTime);
                }

                pos = str.IndexOf("sign=", StringComparison.OrdinalIgnoreCase);
                if (pos >= 0)
                {
                    sign = str.Substring(pos + 5);
                    expiresTime = sign.IndexOf("&");
                    if (expiresTime > 0)
                        sign = sign.Substring(0, expiresTime);
                }
            
            return ret;
        }

        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg,out int expires_in,out string refresh_token,out int re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;

            string appKey = DDAppInfo.DDAppKey;
            string appSecret = DDAppInfo.DDAppSecret;
            string redirectUrl = "http://auth.vendor.example/DD.aspx";

            string tokenUrl = "http://oauth.dangdang.com/authorize";
            tokenUrl = UrlUtil.AddParmToUrl(tokenUrl, "appId", appKey);
            tokenUrl = UrlUtil.AddParmToUrl(tokenUrl, "appSecret", appSecret);
            tokenUrl = UrlUtil.AddParmToUrl(tokenUrl, "code", code);
            tokenUrl = UrlUtil.AddParmToUrl(tokenUrl, "redirectUrl", redirectUrl);
            tokenUrl = UrlUtil.AddParmToUrl(tokenUrl, "grantType", "code");


            int retryCount = 0;
            HttpWebRequest req = null;
            WebResponse response = null;
            Stream stream = null;
            StreamReader sr = null;

            do
            {
                req = null;
                response = null;
                stream = null;
                sr = null;
                try
                {
                    string str = string.Empty;
                    for (int m = 1; m <= 3; )
                    {
                        byte[] data = System.Text.Encoding.ASCII.GetBytes(tokenUrl.Replace("http://oauth.dangdang.com/authorize?", ""));
                        req = (HttpWebRequest)WebRequest.Create("http://oauth.dangdang.com/authorize");
                        req.Method = "POST";
                        req.ContentType = "application/x-www-form-urlencoded";
                        req.ContentLength = data.Length;


                        using (Stream reqStream = req.GetRequestStream())
                        {
                            reqStream.Write(data, 0, data.Length);
                        }

                        using (WebResponse wr = req.GetResponse())
                        {
                            response = wr;
                            sr = new StreamReader(wr.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                            str = sr.ReadToEnd();
                        }

                        if (!string.IsNullOrEmpty(str) && str.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        m++;
                        System.Threading.Thread.Sleep(1000);
                    }


                    if (!string.IsNullOrEmpty(str))
                    {
                        Newtonsoft.Json.Linq.JObject JObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(str);
                        Newtonsoft.Json.Linq.JValue access_token = (Newtonsoft.Json.Linq.JValue)JObj["access_token"];

                        if (access_token != null)
                            token = DataConvert.ToString(access_token.Value);

                        Newtonsoft.Json.Linq.JValue txpires_in = (Newtonsoft.Json.Linq.JValue)JObj["expires_in"];
                        if (txpires_in != null)
                            expires_in = DataConvert.ToInt(txpires_in.Value);

                        Newtonsoft.Json.Linq.JValue refresh = (Newtonsoft.Json.Linq.JValue)JObj["refresh_token"];
                        if (refresh != null)
                            refresh_token = DataConvert.ToString(refresh.Value);
                    }



                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }

            } while (response == null && (++retryCount <= 3));
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{

            this.Close();
		}

		private void txtAcount_EditValueChanged(object sender, System.EventArgs e)
		{
			string promPt = this.txtAcount.Text.Trim();
			if(this.txtShopName.Text.Trim().Length > 0 && ((promPt.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) != 0 || this.txtShopName.Text.Trim().Length + 1 != promPt.Length) && (this.txtShopName.Text.Trim().IndexOf(promPt, StringComparison.OrdinalIgnoreCase) != 0 || this.txtShopName.Text.Trim().Length != promPt.Length + 1)))
			{
				return;
			}
			this.txtShopName.Text = promPt;
		}

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string helpUrl = "http://www.product.example/Help.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string shop2CRegistURL = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(shop2CRegistURL);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string shop2CGetBackSecretURL = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(shop2CGetBackSecretURL);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/services/Service.aspx?id=31";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = GetRedirectUrl();
            Clipboard.SetDataObject(url);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(73, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(292, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(295, 109);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购本软件";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(277, 257);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(292, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(294, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入当当店帐号";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(181, 210);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(69, 84);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(295, 162);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 256);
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
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 250);
            this.groupBox1.TabIndex = 14;
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(292, 188);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(17, 87);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 249);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(6, 18);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "当当账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(6, 47);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(70, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(70, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(294, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(23, 260);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 23;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(385, 188);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 95;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // ShopDDView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 296);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopDDView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "当当店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
