/*
 * A modal dialog that adds or edits one shop record and turns the user's pasted authorization text
 * into an access token before saving. ShowViewForAddShop and ShowViewForEditShop fill or clear the
 * controls, then block on ShowDialog. btnSave_Click validates the input, and BaseCheck either
 * takes the text as a ready token or pulls out the "code=" value and exchanges it through
 * GetAcessToken and doGet. The result is copied into the ViewEntity, which is handed to the
 * presenter's OnSave. The presenter answers with OnSaveSuc, which closes the dialog with OK so the
 * Show method returns true, or with OnSaveFail, which shows the error and leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;



namespace Renrafen.ToolBox.Business.View.Shop
{
	/// <summary>
	/// 萌推
	/// </summary>
	internal class ShopMTView : XtraForm, IShopMTView, IViewBase
	{
		#region 界面控件定义
        private LabelControl lblUcode;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;
		private DevExpress.XtraEditors.SimpleButton btn_regist;
		private TextBox txtAuthCode;
        private LinkLabel lnkGetAuthCodeHelp;
        private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;
        private SimpleButton btnGetAuthCode;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel11;
        private SimpleButton btnPaste;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private LabelControl label1;
        private LabelControl lblAuthcodeInfo;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private LinkLabel linkLabel1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
		#endregion

		#region 私有变量
		/// <summary>
		/// Backing field for ViewEntity. It stays null until the getter creates an entity or the
		/// setter assigns one.
		/// </summary>
		private ShopViewEntity _viewEntity = null;
        private bool GetNewAuthCode = false;
        /// <summary>
        /// 甩手网的登录账户
        /// </summary>
        private string _renrafenUsername = "";
        /// <summary>
        /// Disposed in Dispose, but only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion


		#region 构造和Dispose
		public ShopMTView()
		{
			InitializeComponent();
			Icon = ToolServer.ToolBoxIcon;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region IShopView接口定义
		
		public void OnSaveSuc()
		{
			// Setting DialogResult to OK before closing is what makes the pending
			// ShowViewForAddShop or ShowViewForEditShop call return true.
			DialogResult = DialogResult.OK;
			Close();
		}

        /// <summary>
        /// Called after a failed save, while the dialog is still open. A null entity is ignored.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
		{
            if (viewEntity == null)
			{
				return;
			}
            Object entity = null;
            string errMsg = viewEntity.GetError(out entity);

            XtraMessageBox.Show(errMsg);
            // Clearing the error keeps the next save attempt from reporting this message again.
            viewEntity.ClearError();
            // When the message lacks the substring checked here, the authorization page is opened
            // so the user can fetch a new code.
            if (errMsg.IndexOf("甩手") < 0)
            {
                string url = this.GetRedirectUrl();
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
		}

        /// <summary>
        /// Resets every input so no values carry over from an earlier use of this form instance.
        /// Returns true only when the dialog was closed through OnSaveSuc.
        /// </summary>
        public bool ShowViewForAddShop()
		{
            lblUcode.Visible = false;
            this.GetNewAuthCode = false;
			txtAcount.Enabled = true;
            _renrafenUsername = "";
            txtAcount.Text = "";
            txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            txt_renrafenUserName.Text = "";
            txt_renrafenPwd.Text = "";
			// Assigning null skips binding. The next read of ViewEntity then builds a fresh entity
			// and binds it to the controls.
			ViewEntity = null;
            lblAuthcodeInfo.Visible = false;
			// Show
			this.ShowDialog();

			if (DialogResult == DialogResult.OK)
			{
				return true;
			}
		    
			return false;
		}

        /// <summary>
        /// Copies the stored entity into the controls. The account box is locked because the
        /// account identifies the shop being edited.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
		{
			txtAcount.Enabled = false;
			txtAcount.Text = viewEntity.Acount;
			txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            txt_renrafenUserName.Text = viewEntity.SsUserName;
            txt_renrafenPwd.Text = viewEntity.SsPwd;
			ViewEntity = viewEntity;
            // The red warning under the form appears only when the stored entity holds no auth
            // code.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                lblAuthcodeInfo.Visible = true;
            }
            else
            {
                lblAuthcodeInfo.Visible = false;
            }
			// Show
			this.ShowDialog();

            if (DialogResult == DialogResult.OK)
			{
				return true;
			}
			return false;
		}

        public IShopMTPresenter Presenter { get; set; }

		#endregion

		#region 私有方法：界面控件和ViewEntity同步
		/// <summary>
		/// Binds only account, shop name and auth code. The user name and password are copied by
		/// hand in btnSave_Click.
		/// </summary>
		private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
		{
			if (viewEntity == null)
			{
				return;
			}
			viewEntity.RelativePropertyToControl("Acount", txtAcount);
			viewEntity.RelativePropertyToControl("ShopName", txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
		}

        /// <summary>
        /// The getter creates the entity lazily and binds it on first use. The setter rebinds
        /// whatever entity it is given.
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
		#endregion

		#region 界面事件定义

        private void btnOrder_Click(object sender, System.EventArgs e)
        {
            string url = "http://www.vendor.example/services/Service.aspx?id=101";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Builds the authorization page URL that btnGetAuthCode_Click, OnSaveFail and BaseCheck
        /// all open. Its redirect address must match the one GetAcessToken sends to the token
        /// endpoint.
        /// </summary>
        public string GetRedirectUrl()
        {
            const string redirect_url = "http://callback.example/mt.aspx";
            const string response_type = "code";
            const string client_id = "YOUR_CLIENT_ID";
            var redirect_uri = HttpUtility.UrlEncode(redirect_url, Encoding.UTF8);
            const string state = "state";
            string weburl = "https://mms.mengtuiapp.com/open.html?" +
                "response_type=" + response_type + "&" +
                "client_id=" + client_id + "&" +
                "redirect_uri=" + redirect_uri + "&" +
                "state=" + state;
            return weburl;
        }

        /// <summary>
        /// The URL is built first but opened only after the account box and the user name box are
        /// both filled.
        /// </summary>
        private void btnGetAuthCode_Click(object sender, System.EventArgs e)
        {
            string url = GetRedirectUrl();
            
            if (string.IsNullOrEmpty(this.txtAcount.Text))
            {
                XtraMessageBox.Show("请先填写萌推账号");
                return;
            }
            if (string.IsNullOrEmpty(this.txt_renrafenUserName.Text))
            {
                XtraMessageBox.Show("请先填写甩手账号");
                return;
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, System.EventArgs e)
        {
            // Clearing the box first means a failed clipboard read leaves it empty rather than
            // holding an old value.
            this.txtAuthCode.Text = "";
            string text = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard. The empty catch turns that case into the "no data" message below.
                text = Clipboard.GetText();
            }
            catch
            { 
            }
            if (!string.IsNullOrEmpty(text))
            {
                this.txtAuthCode.Text = text;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        /// <summary>
        /// Save runs in this order: require an account, let BaseCheck turn the auth box text into a
        /// token, fill ViewEntity, then call the presenter. Every failure path returns before
        /// OnSave.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;
            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入萌推网店帐号");
                return;
            }
            // This has to be computed before BaseCheck, because BaseCheck overwrites the box with
            // the token or clears it, and afterwards "code=" could no longer be seen.
            bool needNewOrder = (this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0);
            bool checkResult = BaseCheck(out token,out userName, out needOrder,out expires_in,out refresh_token,out re_expires_in);
            if (!checkResult)
            {
                return;
            }

            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.SysId = 49;
            this.ViewEntity.SsUserName = this.txt_renrafenUserName.Text;
            this.ViewEntity.SsPwd = this.txt_renrafenPwd.Text;
            // Only a freshly exchanged code has a refresh token and an expiry, which are stored in
            // Remark and R2_expires_in. A token typed in directly is saved with HasExpiryInfo
            // false.
            if (needNewOrder)
            {
                this.ViewEntity.Remark = refresh_token;
                this.ViewEntity.R2_expires_in = expires_in;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }
            
            var viewEntity = this.ViewEntity;
            ((IShopPresenter)this.Presenter).OnSave(viewEntity);
        }

        /// <summary>
        /// Returns false after showing its own message, or true with token set. Text containing
        /// "code=" is exchanged for a token. Any other non-empty text is taken as the token itself.
        /// </summary>
        private bool BaseCheck(out string token, out string userName,out bool needOrder,out DateTime expires_in,out string refresh_token, out DateTime re_expires_in)
        {
            bool isOk = true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;
            // 检查输入
            string authCodestr = this.txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(authCodestr))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                isOk = false;
                return isOk;
            }
            string code = string.Empty;
            if (authCodestr.IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Example: for "...?code=abc&state=xyz", the text after "code=" is
                // "abc&state=xyz", and cutting at the first '&' leaves "abc".
                int count = authCodestr.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                code = authCodestr.Substring(count + 5);
                int CountNew = code.IndexOf("&");
                if (CountNew > 0)
                {
                    code = code.Substring(0, CountNew);
                }
                string job_number = string.Empty;
                count = authCodestr.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                if (count >= 0)
                {
                    job_number = authCodestr.Substring(count + 6);
                    CountNew = job_number.IndexOf("&");
                    if (CountNew > 0)
                    {
                        job_number = job_number.Substring(0, CountNew);
                    }
                }

                string errMsg = string.Empty;
                this.GetAcessToken(code, out userName, out token, out needOrder,out errMsg,out expires_in,out refresh_token,out re_expires_in);
                // An empty token means the exchange failed. The box is cleared on every failure
                // path so the stale code is not submitted again.
                if (string.IsNullOrEmpty(token))
                {
                    // needOrder is set only when the server replied with a "message" other than
                    // SUCCESS.
                    if (needOrder)
                    {//出错了，可能下结单
                        txtAuthCode.Text = string.Empty;
                        XtraMessageBox.Show("授权码错误");
                        isOk = false;
                        return isOk;
                    }
                    txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        // A message naming missing sub-account permission opens a help page whose
                        // address is read from AppConfig.
                        if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            string url = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            UrlUtil.OpenUrlUseDefaultBrowser(url);
                            isOk = false;
                            return isOk;
                        }
                    }
                    // Any other failure, including a network error or an empty reply, reopens the
                    // authorization page so the user can fetch a new code.
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                    string url1 = this.GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(url1);
                    isOk = false;
                    return isOk;
                }
                // The box now holds the token itself. Another save will take the plain-token path
                // below instead of exchanging again.
                txtAuthCode.Text = token;
                return isOk;
            }
            // Text without "code=" is taken as an already issued token, as in edit mode, where the
            // box is loaded from the stored AuthCode.
            token = authCodestr;
            return isOk;
        }

        /// <summary>
        /// Exchanges a code using the authorization_code grant. Each out value keeps its empty or
        /// MinValue default unless the reply supplies it.
        /// </summary>
        private void GetAcessToken(string code, out string userName, out string token,out bool needOrder,out string errMsg,out DateTime expires_in,out string refresh_token, out DateTime re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            string redirect_url = "http://callback.example/mt.aspx";

            string url = "https://mms.mengtuiapp.com/api/open/oauth/token";
            url = UrlUtil.AddParmToUrl(url, "code", HttpUtility.UrlEncode(code, Encoding.UTF8));
            url = UrlUtil.AddParmToUrl(url, "client_id", HttpUtility.UrlEncode("YOUR_CLIENT_ID", Encoding.UTF8));
            url = UrlUtil.AddParmToUrl(url, "client_secret", HttpUtility.UrlEncode("YOUR_CLIENT_SECRET", Encoding.UTF8));
            url = UrlUtil.AddParmToUrl(url, "grant_type", HttpUtility.UrlEncode("authorization_code", Encoding.UTF8));
            // In OAuth 2.0 this redirect_uri must equal the one sent in GetRedirectUrl, or the
            // token endpoint rejects the code.
            url = UrlUtil.AddParmToUrl(url, "redirect_uri", HttpUtility.UrlEncode(redirect_url, Encoding.UTF8)); 

            try
            {
                string returnStr = string.Empty;


                returnStr = doGet(SdkSupport.MarketUrl.Of("mt", url));

                // doGet returns an empty string on any error, so an empty reply leaves every
                // output at its default.
                if (!string.IsNullOrEmpty(returnStr))

                {
                    JObject jo1 = (JObject)JsonConvert.DeserializeObject(returnStr);
                    
                    JValue message = (JValue)jo1["message"];
                    // A reply with no "message" key at all is not treated as an error here, and
                    // parsing goes on to the payload.
                    if (message != null && DataConvert.ToString(message.Value) != "SUCCESS")
                    {
                        needOrder = true;
                        return;
                    }



                    // If "payload" is missing, indexing into it throws. The catch below logs the
                    // exception and token stays empty.
                    JValue jv_token = (JValue)jo1["payload"]["access_token"];
                    if (jv_token != null)
                    {
                        token = DataConvert.ToString(jv_token.Value);
                    }
                    JValue expires_id = (JValue)jo1["payload"]["expires_in"];
                    if (expires_id != null)
                    {
                        // expires_in is a count of seconds that is turned into an absolute local
                        // time. For example, 86400 gives now plus one day.
                        expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(expires_id.Value));
                    }
                    JValue refresh_token1 = (JValue)jo1["payload"]["refresh_token"];
                    if (refresh_token1 != null)
                    {
                        refresh_token = DataConvert.ToString(refresh_token1.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse and cast failures end up here. Any outputs that were already set before
                // the exception keep their values.
                Log.WriteLog(ex);
            }
            finally
            {
            }
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Keeps the shop name following the account while the user types. It copies the account
        /// when the shop name is empty, or when the two differ by exactly one trailing character at
        /// the start, ignoring case. Example: with shop "abc", typing the account "abcd" copies it
        /// over, and deleting back to "abc" copies again. Once the shop name is edited to something
        /// else, it stops following.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string acount = txtAcount.Text.Trim();
            // && binds tighter than ||, so the condition has three separate alternatives.
            if (txtShopName.Text.Trim().Length == 0 ||
                (acount.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 &&
                txtShopName.Text.Trim().Length + 1 == acount.Length ||
                txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0 &&
                txtShopName.Text.Trim().Length == acount.Length + 1)
                )
            {
                txtShopName.Text = acount;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/help/4129.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #endregion


        /// <summary>
        /// Converts a Unix time in seconds to local time. Appending seven zeros turns seconds into
        /// 100-nanosecond ticks, so "1" gives 10,000,000 ticks, which is one second. Text that is
        /// not numeric makes long.Parse throw.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }



        #region Http请求发送
        /// <summary>
        /// Get只发送获取请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string doGet(string url)
        {
            // Any exception is logged and turned into an empty string, which callers treat as
            // failure. This includes a timeout or an HTTP error status, for which GetResponse
            // throws a WebException.
            try
            {
                HttpWebRequest rsp = GetWebRequest(url, "GET");
                rsp.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // The 15-second timeout replaces the 50-minute value set in GetWebRequest.
                rsp.Timeout = 15 * 1000;
                HttpWebResponse webResponse = (HttpWebResponse)rsp.GetResponse();
                string CharacterSet = webResponse.CharacterSet;
                // A response without a charset is decoded as UTF-8.
                if (string.IsNullOrEmpty(CharacterSet))
                {
                    CharacterSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(CharacterSet);
                return this.GetResponseAsString(webResponse, encoding);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                return string.Empty;
            }
        }
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest conn = (HttpWebRequest)HttpWebRequest.Create(url);
            conn.Method = method;
            conn.KeepAlive = true;
            conn.UserAgent = "Top4Net";
            // 50 × 60000 ms is 50 minutes. doGet replaces this with a shorter timeout.
            conn.Timeout = 50 * 60000;//1秒=1000    60秒=60000
            return conn;
        }




        /// <summary>
        /// Reads the whole body as one string. The finally block closes the reader, the stream and
        /// the response even if ReadToEnd throws, so the connection is released.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            

            Stream stream = null;
            StreamReader reader = null;
            try
            {
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);

                return reader.ReadToEnd();



            }
            finally
            {
                if (reader != null) {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null) rsp.Close();
            }
        }

        #endregion




        #region Component Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblUcode = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_getSecretBack = new DevExpress.XtraEditors.SimpleButton();
            this.btn_regist = new DevExpress.XtraEditors.SimpleButton();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.txt_renrafenPwd = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txt_renrafenUserName = new DevExpress.XtraEditors.TextEdit();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenLabel11 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenLabel10 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUcode
            // 
            this.lblUcode.Location = new System.Drawing.Point(181, 91);
            this.lblUcode.Name = "lblUcode";
            this.lblUcode.Size = new System.Drawing.Size(34, 14);
            this.lblUcode.TabIndex = 92;
            this.lblUcode.Text = "ucode";
            this.lblUcode.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.lblUcode);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.btn_getSecretBack);
            this.groupBox1.Controls.Add(this.btn_regist);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.txt_renrafenPwd);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.txt_renrafenUserName);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.renrafenLabel11);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.renrafenLabel10);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(1, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(455, 328);
            this.groupBox1.TabIndex = 96;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(31, 91);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(144, 14);
            this.labelControl4.TabIndex = 91;
            this.labelControl4.Text = "新注册用户可免费试用七天";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(31, 71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(264, 14);
            this.labelControl2.TabIndex = 90;
            this.labelControl2.Text = "以下为甩手账号，订购易掌柜拼多多版本时会用到";
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(311, 139);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 78;
            this.btn_getSecretBack.Text = "找回甩手密码";
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(311, 110);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 77;
            this.btn_regist.Text = "注册甩手账号";
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(84, 172);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(307, 276);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // txt_renrafenPwd
            // 
            this.txt_renrafenPwd.Location = new System.Drawing.Point(85, 139);
            this.txt_renrafenPwd.Name = "txt_renrafenPwd";
            this.txt_renrafenPwd.Properties.PasswordChar = '*';
            this.txt_renrafenPwd.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenPwd.TabIndex = 76;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(32, 175);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // txt_renrafenUserName
            // 
            this.txt_renrafenUserName.Location = new System.Drawing.Point(84, 111);
            this.txt_renrafenUserName.Name = "txt_renrafenUserName";
            this.txt_renrafenUserName.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenUserName.TabIndex = 75;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(310, 250);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // renrafenLabel11
            // 
            this.renrafenLabel11.AutoSize = true;
            this.renrafenLabel11.Location = new System.Drawing.Point(8, 141);
            this.renrafenLabel11.Name = "renrafenLabel11";
            this.renrafenLabel11.ShowSuffix = true;
            this.renrafenLabel11.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel11.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel11.SuffixText = "*";
            this.renrafenLabel11.TabIndex = 74;
            this.renrafenLabel11.Text = "甩手网密码*";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(196, 298);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // renrafenLabel10
            // 
            this.renrafenLabel10.AutoSize = true;
            this.renrafenLabel10.Location = new System.Drawing.Point(8, 114);
            this.renrafenLabel10.Name = "renrafenLabel10";
            this.renrafenLabel10.ShowSuffix = true;
            this.renrafenLabel10.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel10.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel10.SuffixText = "*";
            this.renrafenLabel10.TabIndex = 73;
            this.renrafenLabel10.Text = "甩手网账号*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(88, 302);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(307, 175);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(307, 232);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 327);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(455, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(310, 197);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(20, 18);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "萌推账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(21, 47);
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
            this.txtAcount.Location = new System.Drawing.Point(85, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(85, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(309, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(24, 336);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 97;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(371, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 95;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(401, 278);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 98;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(285, 333);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 94;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ShopMTView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 358);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnSave);
            this.Name = "ShopMTView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "萌推店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
