/*
 * Edits one online shop's settings in a modal dialog and gets the shop's API access token through
 * an OAuth-style flow against the shop platform's open API. ShowViewForAddShop or
 * ShowViewForEditShop fills the controls and blocks in ShowDialog. The user opens the authorize
 * page and pastes back either the redirect text carrying a code or a ready token. Save then runs
 * BaseCheck, which trades a code for a token, reads the app id and secret with that token, and may
 * replace it with a client-credential token. btnSave_Click copies the fields into the shared
 * ShopViewEntity and passes it to Presenter.OnSave; only OnSaveSuc sets DialogResult to OK, which
 * is what makes the Show methods return true.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// The form is both the view and the HTTP client for authorization. Every request runs
    /// synchronously inside click handlers, and the retries sleep, so the dialog does not respond
    /// while a save is checking the token.
    /// </summary>
    internal class ShopMDView : DevExpress.XtraEditors.XtraForm, IShopMDView, IViewBase
    {
        private Label label3;
        private Label label2;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private Label label4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        /// <summary>
        /// Holds either pasted redirect text containing "code=" or a bare token, masked with '*'.
        /// After a successful code exchange, BaseCheck overwrites it with the resulting token.
        /// </summary>
        private TextBox txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private LinkLabel lnkGetAuthCodeHelp;
        private Controls.RenrafenLabel renrafenLabel1;
        private Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;
        private DevExpress.XtraEditors.SimpleButton btn_regist;
        private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;
        private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;
        private Controls.RenrafenLabel renrafenLabel11;
        private Controls.RenrafenLabel renrafenLabel10;
        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;

        /// <summary>
        /// Backing field for ViewEntity. While it is null, the next read of ViewEntity creates a
        /// new entity and binds it to the controls.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer setup runs first so that the controls exist before anything else touches the
        /// form.
        /// </summary>
        public ShopMDView() {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// Setting DialogResult before Close is what lets ShowDialog's caller see OK. Closing in
        /// any other way leaves the modal result as Cancel.
        /// </summary>
        public void OnSaveSuc()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A null argument shows nothing. Otherwise the errors are read from the form's own
        /// ViewEntity, which is the same object btnSave_Click passed to the presenter.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) { return; }
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// Clears every input and drops the previous entity, so an added shop never carries values
        /// over from an earlier use of the same form instance.
        /// </summary>
        public bool ShowViewForAddShop() {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text="";
            // Assigning null goes through the setter, whose Register call returns at once on null.
            // The getter then creates and binds a fresh entity the first time Save touches it.
            this.ViewEntity = null;
            this.lblAuthcodeInfo.Visible = false;
            // Blocks until the form closes. The result is true only if OnSaveSuc ran, so Cancel,
            // the title-bar close, and a failed save that the user abandons all give false.
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Fills the controls from an existing entity. The entity must not be null, because its
        /// properties are read directly.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity) {
            // The account is locked while editing, so Save writes back the same account that was
            // loaded.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;
            // The caller's object becomes the entity that Save writes into and sends to the
            // presenter. Edits therefore land in that same instance.
            this.ViewEntity = viewEntity;
            // An empty stored auth code shows the red warning asking for a new code. A non-empty
            // one hides it.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else {
                this.lblAuthcodeInfo.Visible = false;
            }
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK) {
                return true;
            } else {
                return false;
            }
        }
        public IShopMDPresenter Presenter { get; set; }

        /// <summary>
        /// Links the entity's Acount, ShopName and AuthCode properties to their controls through
        /// the entity's own helper. The user name and password fields are not linked and are copied
        /// by hand in btnSave_Click.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity) {
            if (viewEntity == null) { return; }
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
        }
        /// <summary>
        /// Lazily creates the entity on first read. Both paths, creating it and assigning it,
        /// rebind the controls, so the current entity is always the bound one.
        /// </summary>
        private ShopViewEntity ViewEntity {
            get {
                if (_viewEntity == null) {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set {
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// Opens a fixed service page in the default browser. This is step 1 on the form, for users
        /// who have not yet subscribed.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/services/Service.aspx?id=41";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Builds the authorize URL from the app key, a fixed state of "STATE", the app_config
        /// scope and the redirect page. BaseCheck's link to the code-exchange request is the same
        /// redirect address used in GetAcessToken.
        /// </summary>
        public string GetRedirectUrl()
        {
            string redirect_uri = "http://app.vendor.example/md.aspx";
            string url = "https://open.mengdian.com/oauth2/authorize?response_type=code&client_id=" + MDAppInfo.MDAppKey + "&state=STATE&scope=app_config&redirect_uri=" + redirect_uri;
            return url;
        }
        /// <summary>
        /// Step 2 on the form. After authorizing in the browser, the user copies the result and
        /// brings it back with the paste button.
        /// </summary>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            //首先获取授权码
            string url = GetRedirectUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// The box is cleared first, so a failed paste never leaves an older code in place.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {

            txtAuthCode.Text = "";
            string str = null;
            try
            {
                // Any clipboard failure is swallowed and leaves str null, which then takes the
                // same "clipboard is empty" message path as an empty clipboard.
                str = Clipboard.GetText();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(str))
            {
                txtAuthCode.Text = str;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }

        }

        /// <summary>
        /// Save: validates the account, resolves the pasted text into a token through BaseCheck,
        /// fills the entity, and hands it to the presenter. The dialog stays open until OnSaveSuc
        /// closes it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            bool needOrder=false;
            int expires_in=0;
            string refresh_token = string.Empty;
            int re_expires_in=0;

            // The account is required and is checked before any network call.
            if (this.txtAcount.Text.Trim().Length <= 0) {
                XtraMessageBox.Show( "请先输入萌店网店帐号");
                return;
            }
            // Must be computed before BaseCheck, because a successful exchange replaces the text
            // box content with the token and "code=" would then no longer be found.
            bool isAccessToken = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
            // BaseCheck shows its own messages and opens any help pages itself, so a false result
            // here just stops the save.
            bool isOk = this.BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);
            if (!isOk)
            {
                return;
            }
            this.ViewEntity.ShopName = txtShopName.Text.Trim();
            this.ViewEntity.Acount = txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            // Every shop saved through this form gets this same SysId constant.
            this.ViewEntity.SysId = 32;

            // User name and password are stored as typed, without the Trim applied to the account
            // and shop name.
            ViewEntity.SsUserName = txt_renrafenUserName.Text;
            ViewEntity.SsPwd = txt_renrafenPwd.Text;
            // Expiry data is recorded only when a code was exchanged during this save. A pasted
            // bare token sets HasExpiryInfo to false and leaves the stored expiry fields
            // untouched.
            if (isAccessToken)
            {
                this.ViewEntity.Remark = refresh_token;
                // The expiry is an offset in seconds from ToolServer.Taobao.TaobaoTime. For
                // example, expires_in = 7200 gives a time two hours after that base time.
                this.ViewEntity.R2_expires_in = ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(expires_in));
                this.ViewEntity.W2_expires_in = ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(re_expires_in));
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }
            ShopViewEntity appResponseShopViewEntity = this.ViewEntity;
            Presenter.OnSave(appResponseShopViewEntity);
        }
        /// <summary>
        /// Turns the pasted text into a token. It returns true either with the text used unchanged
        /// (no "code=") or with a token from the code exchange, possibly replaced by a
        /// client-credential token. Every out value is reset first, so a false return leaves them
        /// at empty or zero.
        /// </summary>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            bool result= true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = 0;
            refresh_token = string.Empty;
            re_expires_in = 0;
            string authCode = this.txtAuthCode.Text.Trim();
            // Empty or whitespace-only input shows the message asking the user to finish steps 1
            // to 3 and stops before any request.
            if (string.IsNullOrEmpty(authCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }
            string code = string.Empty;
            // Text without "code=" (matched case-insensitively) is taken as a ready token. No
            // network call is made and no expiry data is produced.
            if (authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = authCode;
                return result;
            }
            int index = authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            // The code runs from just after "code=" up to the next '&'. For example,
            // "…/md.aspx?code=AB12&state=STATE" gives "AB12", and "…?code=AB12" with no '&' keeps
            // "AB12" to the end.
            code = authCode.Substring(index + "code=".Length);
            int andIndex = code.IndexOf("&");
            if (andIndex > 0)
            {
                code = code.Substring(0, andIndex);
            }
            DateTime expiryTime = DateTime.MinValue;
            string color = string.Empty;
            string size = string.Empty;
            string state = string.Empty;
            index = authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                state = authCode.Substring(index + "state=".Length);
                andIndex = state.IndexOf("&");
                if (andIndex > 0)
                {
                    state = state.Substring(0, andIndex);
                }
            }
            string errMsg = string.Empty;
            // Exchanges the code for an access token. An empty token means the exchange failed,
            // whether from a request error, an error reply or a missing field.
            GetAcessToken(code, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
            if (string.IsNullOrEmpty(token))
            {
                if (needOrder)
                {
                    // The used code is cleared in both failure branches so it is not resubmitted.
                    // This branch then opens the order page read from configuration.
                    txtAuthCode.Text = string.Empty;
                    XtraMessageBox.Show("您还未在萌店服务市场订购易掌柜！" + Environment.NewLine + "请先订购易掌柜萌店版本");
                    string orderUrl = AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");
                    UrlUtil.OpenUrlUseDefaultBrowser(orderUrl);
                }
                else
                {
                    txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            // A message containing this sub-account permission text opens the
                            // configured help page and returns at once, skipping the generic
                            // expired-code message below.
                            if (errMsg.IndexOf("请联系主账号添加权限") >= 0)
                            {
                                XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                string setChildAccountHelpUrl = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                UrlUtil.OpenUrlUseDefaultBrowser(setChildAccountHelpUrl);
                                return false;
                            }
                        }
                    }
                    // The generic failure path reopens the authorize page so the user can fetch a
                    // fresh code straight away.
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                    string url = GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                return false;
            }
            else
            {
                // Shows the token in place of the code, so a second Save click uses the token
                // directly instead of repeating the exchange.
                txtAuthCode.Text = token;
                string appid = string.Empty, appsecret = string.Empty;
                // Reads the app id and secret that belong to the authorized shop, using the new
                // token.
                GetAppid(token, out appid, out appsecret);

                // Only when both values came back is the token swapped for a client-credential
                // token. If either is missing, the OAuth token from the code exchange is kept and
                // the check succeeds.
                if (!string.IsNullOrEmpty(appid) && !string.IsNullOrEmpty(appsecret))
                {
                    string tokenNew = string.Empty;
                    GetAccessToken(appid, appsecret, out tokenNew);
                    if (string.IsNullOrEmpty(tokenNew))
                    {
                        // Only the app id is written to the log here. The failure then aborts the
                        // save with a message, so no half-resolved token is stored.
                        Log.WriteLog("APPID:" + appid);
                        XtraMessageBox.Show("access_token获取错误，请重试，若重试失败请联系客服人员解决");
                        return false;
                    }
                    else
                    {
                        token = tokenNew;
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Posts the token to the app-config endpoint and reads app_id and app_secret from the JSON
        /// reply. Both outputs stay empty on any failure, because exceptions are only logged.
        /// </summary>
        private void GetAppid(string token, out string appid, out string appsecret)
        {
            appid = "";
            appsecret = "";
            // The full URL is built first, and the form body is then derived from it by stripping
            // the endpoint and its '?'.
            string url = "https://open.mengdian.com/oauth2/getAppConfig?access_token=" + token;

            int tryTime = 0;
            HttpWebRequest httpRequest = null;
            System.Net.WebResponse httpResponse = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader httpStreamReader = null;
            // The outer loop repeats only while no response object was ever received, up to four
            // passes (tryTime 0 to 3). A received reply ends it even if the JSON lacked the
            // fields.
            do
            {
                httpRequest = null;
                httpResponse = null;
                stream = null;
                httpStreamReader = null;
                try
                {
                    string jsonStr = string.Empty;
                    // Up to three requests per pass. It breaks on the first non-empty reply
                    // without the busy-system marker and sleeps one second otherwise.
                    for (int i = 1; i <= 3; i++)
                    {
                        // Removing the endpoint prefix leaves only "access_token=…", which is sent
                        // ASCII-encoded as the form-encoded POST body.
                        byte[] paramterBytes = System.Text.Encoding.ASCII.GetBytes(url.Replace("https://open.mengdian.com/oauth2/getAppConfig?", ""));
                        httpRequest = (HttpWebRequest)WebRequest.Create("https://open.mengdian.com/oauth2/getAppConfig");
                        httpRequest.Method = "POST";
                        httpRequest.ContentType = "application/x-www-form-urlencoded";
                        httpRequest.ContentLength = paramterBytes.Length;
                        using (System.IO.Stream postStream = httpRequest.GetRequestStream())
                        {
                            postStream.Write(paramterBytes, 0, paramterBytes.Length);
                        }

                        // GetResponse throws on HTTP error statuses. That skips the catch's parse
                        // step, leaves httpResponse null, and so triggers another outer pass.
                        using (System.Net.WebResponse response = httpRequest.GetResponse())
                        {
                            httpResponse = response;
                            httpStreamReader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            jsonStr = httpStreamReader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(jsonStr) && jsonStr.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    // After three busy replies, the last busy body is still parsed here. Missing
                    // keys leave the outputs empty.
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                        JValue appIdValue = (JValue)jo["app_id"];
                        if (appIdValue != null)
                        {
                            appid = DataConvert.ToString(appIdValue.Value);
                        }
                        JValue appSecretValue = (JValue)jo["app_secret"];
                        if (appSecretValue != null)
                        {
                            appsecret = DataConvert.ToString(appSecretValue.Value);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so callers detect failure only through
                    // empty out values.
                    Log.WriteLog(ex);
                }
                finally
                {
                    // Cleanup runs on every pass, including after the using blocks have already
                    // disposed the response.
                    if (httpStreamReader != null)
                    {
                        httpStreamReader.Close();
                        httpStreamReader.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (httpResponse != null)
                    {
                        httpResponse.Close();
                    }
                }

            } while (httpResponse == null && (++tryTime) <= 3);
        }

        /// <summary>
        /// Registers a callback address with the platform, using the same POST and retry pattern as
        /// GetAppid. The parameters are added to the URL first and then sent as the body.
        /// </summary>
        private void SetCallBack(string token)
        {
            string url = "https://open.mengdian.com/oauth2/setCallback?access_token=" + token;
            string callback_url = "http://app.vendor.example/md.aspx";
            url = UrlUtil.AddParmToUrl(url, "callback_url", callback_url);
            url = UrlUtil.AddParmToUrl(url, "token", "token");
      
            int tryTime = 0;
            HttpWebRequest httpRequest = null;
            System.Net.WebResponse httpResponse = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader httpStreamReader = null;
            do
            {
                httpRequest = null;
                httpResponse = null;
                stream = null;
                httpStreamReader = null;
                try
                {
                    string jsonStr = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {
                        byte[] paramterBytes = System.Text.Encoding.ASCII.GetBytes(url.Replace("https://open.mengdian.com/oauth2/setCallback?", ""));
                        httpRequest = (HttpWebRequest)WebRequest.Create("https://open.mengdian.com/oauth2/setCallback");
                        httpRequest.Method = "POST";
                        httpRequest.ContentType = "application/x-www-form-urlencoded";
                        httpRequest.ContentLength = paramterBytes.Length;
                        using (System.IO.Stream postStream = httpRequest.GetRequestStream())
                        {
                            postStream.Write(paramterBytes, 0, paramterBytes.Length);
                        }

                        using (System.Net.WebResponse response = httpRequest.GetResponse())
                        {
                            httpResponse = response;
                            httpStreamReader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            jsonStr = httpStreamReader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(jsonStr) && jsonStr.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        // The reply's access_token, when present, is read into the token
                        // parameter.
                        JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                        JValue accessTokenValue = (JValue)jo["access_token"];
                        if (accessTokenValue != null)
                        {
                            token = DataConvert.ToString(accessTokenValue.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (httpStreamReader != null)
                    {
                        httpStreamReader.Close();
                        httpStreamReader.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (httpResponse != null)
                    {
                        httpResponse.Close();
                    }
                }

            } while (httpResponse == null && (++tryTime) <= 3);
        }
        /// <summary>
        /// Gets a client-credential token from the app id and secret with a GET request whose
        /// parameters sit in the URL itself. On any failure the token stays empty.
        /// </summary>
        private void GetAccessToken(string appid, string appsecret, out string token)
        {
            token = string.Empty;

            string url = "https://open.mengdian.com/common/token?";
            url= UrlUtil.AddParmToUrl(url,"grant_type","client_credential");
            url = UrlUtil.AddParmToUrl(url, "appid", appid);
            url = UrlUtil.AddParmToUrl(url, "secret", appsecret);
            
            int tryTime = 0;
            HttpWebRequest httpRequest = null;
            System.Net.WebResponse httpResponse = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader httpStreamReader = null;
            do
            {
                httpRequest = null;
                httpResponse = null;
                stream = null;
                httpStreamReader = null;
                try
                {
                    string jsonStr = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {
                        // A new request is built on every attempt, because an HttpWebRequest can
                        // be sent only once.
                        httpRequest = GetWebRequest(url, "GET");
                        httpRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                        using (System.Net.WebResponse response = httpRequest.GetResponse())
                        {
                            httpResponse = response;
                            httpStreamReader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            jsonStr = httpStreamReader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(jsonStr) && jsonStr.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }            
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                        // The reply is expected to nest its status under "code". A body without
                        // that object throws here, the catch logs it, and since a response was
                        // received, no outer retry follows.
                        JValue errCodeValue = (JValue)jo["code"]["errcode"];
                        if (errCodeValue != null)
                        {
                            // Only errcode 0 is treated as success. Any other code leaves the
                            // token empty even if data.access_token is present.
                            if (DataConvert.ToInt(errCodeValue.Value) == 0)
                            {
                                JValue accessTokenValue = (JValue)jo["data"]["access_token"];
                                if (accessTokenValue != null)
                                {
                                    token = DataConvert.ToString(accessTokenValue.Value);
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (httpStreamReader != null)
                    {
                        httpStreamReader.Close();
                        httpStreamReader.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (httpResponse != null)
                    {
                        httpResponse.Close();
                    }
                }

            } while (httpResponse == null && (++tryTime) <= 3);
        }
        /// <summary>
        /// Shared builder for GET requests, with keep-alive and a fixed user-agent string.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            return req;
        }

        /// <summary>
        /// Trades an authorization code for an access token by posting grant_type, client id,
        /// client secret and code as a form body. It fills token, expires_in and refresh_token from
        /// the JSON reply, and every other output keeps its reset value.
        /// </summary>
        private void GetAcessToken(string code,out string userName,out string token,out bool needOrder,out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in  = 0;
            refresh_token = string.Empty;
            // The app key and secret come from MDAppInfo. They must match the client_id used in
            // GetRedirectUrl, or the code will not be accepted.
            string appKey = MDAppInfo.MDAppKey;
            string appSecret = MDAppInfo.MDAppSecret;
            string callback_url = "http://app.vendor.example/md.aspx";
            string url = "https://open.mengdian.com/oauth2/access_token";
            url= UrlUtil.AddParmToUrl(url,"grant_type","authorization_code");
            url= UrlUtil.AddParmToUrl(url, "client_id", appKey);
            url = UrlUtil.AddParmToUrl(url, "client_secret", appSecret);
            url = UrlUtil.AddParmToUrl(url, "code", code);
            int tryTime = 0;
            HttpWebRequest httpRequest = null;
            System.Net.WebResponse httpResponse = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader httpStreamReader = null;
            do
            {
                httpRequest = null;
                httpResponse = null;
                stream = null;
                httpStreamReader = null;
                try
                {
                    string jsonStr = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {
                        // As in GetAppid, stripping the endpoint and '?' turns the built query
                        // into the POST body.
                        byte[] paramterBytes = System.Text.Encoding.ASCII.GetBytes(url.Replace("https://open.mengdian.com/oauth2/access_token?", ""));
                        httpRequest = (HttpWebRequest)WebRequest.Create("https://open.mengdian.com/oauth2/access_token");
                        httpRequest.Method = "POST";
                        httpRequest.ContentType = "application/x-www-form-urlencoded";
                        httpRequest.ContentLength = paramterBytes.Length;
                        using (System.IO.Stream postStream = httpRequest.GetRequestStream())
                        {
                            postStream.Write(paramterBytes, 0, paramterBytes.Length);
                        }

                        using (System.Net.WebResponse response = httpRequest.GetResponse())
                        {
                            httpResponse = response;
                            httpStreamReader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            jsonStr = httpStreamReader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(jsonStr) && jsonStr.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    if (!string.IsNullOrEmpty(jsonStr))
                    {
                        JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                        // Each field is read independently, so a reply with a token but no
                        // expires_in still succeeds, with expires_in left at 0.
                        JValue accessTokenValue = (JValue)jo["access_token"];
                        if (accessTokenValue != null)
                        {
                            token = DataConvert.ToString(accessTokenValue.Value);
                        }
                        JValue expiresInValue = (JValue)jo["expires_in"];
                        if (expiresInValue != null)
                        {
                            expires_in = DataConvert.ToInt(expiresInValue.Value);
                        }
                        JValue refreshTokenValue = (JValue)jo["refresh_token"];
                        if (refreshTokenValue != null)
                        {
                            refresh_token = DataConvert.ToString(refreshTokenValue.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (httpStreamReader != null)
                    {
                        httpStreamReader.Close();
                        httpStreamReader.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (httpResponse != null)
                    {
                        httpResponse.Close();
                    }
                }

            } while (httpResponse == null && (++tryTime) <= 3);
        }
        /// <summary>
        /// Close on a modal form leaves DialogResult as Cancel, so the Show methods return false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the shop name following the account while the user types, until the shop name has
        /// been edited separately.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string account = this.txtAcount.Text.Trim();
            // Copies the account when the shop name is empty, or when the two differ by exactly
            // one trailing character either way. For example, shop "abc" with account "abcd"
            // (typed) or "ab" (deleted) is updated, while "My Shop" is left alone. An emptied
            // account with a one-character shop name also clears the name, because IndexOf of an
            // empty string returns 0.
            bool isEqual = this.txtShopName.Text.Trim().Length <= 0
                || (account.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length + 1 == account.Length)
                || (this.txtShopName.Text.Trim().IndexOf(account, StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length == account.Length + 1);
            if (isEqual)
            {
                this.txtShopName.Text = account;
            }
        }

        /// <summary>
        /// Opens the help page for getting an authorization code.
        /// </summary>
        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.vendor.example/Help.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Opens the account registration page in the browser.
        /// </summary>
        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Opens the password recovery page in the browser.
        /// </summary>
        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/services/Service.aspx?id=31";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Disposes designer-owned components before the base form releases its controls.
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
        /// Designer-built layout. Controls are created, configured inside BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout pairs, and wired to the click and change handlers above. The
        /// numbered labels spell out the three steps the user follows before Save.
        /// </summary>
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
            this.btn_getSecretBack = new DevExpress.XtraEditors.SimpleButton();
            this.btn_regist = new DevExpress.XtraEditors.SimpleButton();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.txt_renrafenPwd = new DevExpress.XtraEditors.TextEdit();
            this.txt_renrafenUserName = new DevExpress.XtraEditors.TextEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel11 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel10 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(88, 284);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(307, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(310, 179);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(277, 331);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(307, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(309, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入萌店店帐号";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(196, 280);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(84, 154);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(310, 232);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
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
            this.groupBox1.Size = new System.Drawing.Size(438, 318);
            this.groupBox1.TabIndex = 14;
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(311, 107);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 78;
            this.btn_getSecretBack.Text = "找回云帆密码";
            this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(311, 78);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 77;
            this.btn_regist.Text = "注册云帆账号";
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(307, 258);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // txt_renrafenPwd
            // 
            this.txt_renrafenPwd.Location = new System.Drawing.Point(85, 107);
            this.txt_renrafenPwd.Name = "txt_renrafenPwd";
            this.txt_renrafenPwd.Properties.PasswordChar = '*';
            this.txt_renrafenPwd.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenPwd.TabIndex = 76;
            // 
            // txt_renrafenUserName
            // 
            this.txt_renrafenUserName.Location = new System.Drawing.Point(84, 79);
            this.txt_renrafenUserName.Name = "txt_renrafenUserName";
            this.txt_renrafenUserName.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenUserName.TabIndex = 75;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 317);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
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
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(23, 334);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 23;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(32, 157);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // renrafenLabel11
            // 
            this.renrafenLabel11.AutoSize = true;
            this.renrafenLabel11.Location = new System.Drawing.Point(8, 109);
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
            this.renrafenLabel10.Location = new System.Drawing.Point(8, 82);
            this.renrafenLabel10.Name = "renrafenLabel10";
            this.renrafenLabel10.ShowSuffix = true;
            this.renrafenLabel10.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel10.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel10.SuffixText = "*";
            this.renrafenLabel10.TabIndex = 73;
            this.renrafenLabel10.Text = "云帆网账号*";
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
            this.renrafenLabel1.Text = "萌店账号*";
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
            // ShopMDView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 368);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopYouZView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "萌店店铺配置";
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
    }
}
