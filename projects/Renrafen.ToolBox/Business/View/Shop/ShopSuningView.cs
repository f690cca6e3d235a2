/*
 * Runs a modal dialog that adds or edits a shop's OAuth authorization. The dialog opens or copies
 * the authorize URL, takes back a pasted redirect URL or token, exchanges any code for tokens over
 * HTTP POST, and passes the filled ShopViewEntity to Presenter.OnSave. Two flags shared by the
 * handlers drive the flow: _isChoose picks the new or old app key pair for both the authorize URL
 * and the token exchange, and _isGetAuth records that the user already picked a pair through
 * SNTipView. btnSave_Click runs its checks in a fixed order: BaseCheck calls GetAcessToken, and
 * the results fill the entity before a duplicate check across shops with SysId 12.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Management;
using Renrafen.CommonUtil;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.Security;
using System.Security.Authentication;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// btnSave_Click hands the filled entity to Presenter.OnSave; OnSaveSuc then closes the dialog
    /// with OK, which is the only result ShowViewForAddShop and ShowViewForEditShop report as true.
    /// </summary>
    class ShopSuningView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.Business.IView.Shop.IShopSuningView, IViewBase
    {
        #region 控件

        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel lnkManualGetAuthCodeHelp;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnGet;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The designer sets PasswordChar to '*', so the pasted URL or token is masked; BaseCheck
        /// also writes the exchanged access token back into this box.
        /// </summary>
        private System.Windows.Forms.TextBox txtToken;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.LinkLabel linkLabel1;

        #endregion

        /// <summary>
        /// false:老授权，true:新授权
        /// </summary>
        bool _isChoose = true;
        /// <summary>
        /// true：已经授权,false:没授权
        /// </summary>
        bool _isGetAuth = false;

        /// <summary>
        /// Backing field for ViewEntity; it is read through the property, so a null value is
        /// replaced by a new entity bound to the controls.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ShopSuningView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        #region IViewBase Members

        public void OnSaveSuc()
        {
            // The Show methods below read the DialogResult set here; Close then ends the modal
            // loop, so ShowViewForAddShop or ShowViewForEditShop returns true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null entity is ignored. Otherwise _isChoose is flipped, so the next GetRedirectUrl
            // or GetAcessToken call uses the other app key pair unless a later prompt sets it
            // again, and the error is shown for the form's own entity.
            if (viewEntity == null)
            {

            }
            else
            {
                _isChoose = !_isChoose;

                Renrafen.ToolBox.Common.ErrInfoShow.ShowError(this.ViewEntity);
            }
        }

        public bool ShowViewForAddShop()
        {
            // Add mode clears and re-enables the fields, and sets ViewEntity to null so the next
            // read of the property creates a fresh entity bound to these controls instead of
            // reusing one left from an earlier edit.
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtShopName.Text = "";
            txtToken.Text = "";
            this.ViewEntity = null;
            // ShowDialog blocks until the form closes; DialogResult is OK only when OnSaveSuc ran,
            // while Cancel or the close box leaves it non-OK and gives false.
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
        
            // viewEntity must be non-null. Its fields are copied into the controls before the
            // entity is bound, then the pair flag comes from the stored key: an AppKey equal to
            // NewSnAppKey means the new pair, and any other value means the old one.
            txtAcount.Text = viewEntity.Acount;
            txtShopName.Text = viewEntity.ShopName;
            txtToken.Text = viewEntity.AuthCode;

            this.ViewEntity = viewEntity;
            if (viewEntity.AppKey == SuningAppInfo.NewSnAppKey)
            {
                _isChoose = true;
            }
            else
            {
                _isChoose = false;
            }
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Must be set before Save is clicked, since btnSave_Click calls OnSave on it directly.
        /// </summary>
        public IPresenter.Shop.IShopSuningPresenter Presenter
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Passes each of the three entity property names with its matching control to
        /// RelativePropertyToControl; a null entity is skipped, which happens when
        /// ShowViewForAddShop clears ViewEntity.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", txtToken);
        }

        /// <summary>
        /// Creates and binds an entity on first read; the setter binds whatever it is given, so
        /// assigning null defers creation to the next get.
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

        #region 控件的事件

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "http://fuwu.suning.com/detail/10002227.html";
            // Opens a fixed service-market page in the default browser; no state changes, so this
            // can be used at any step.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // SNTipView's answer picks the pair: OK means the new key and article code, anything
            // else means the old ones. _isGetAuth then tells btnSave_Click not to ask again, and
            // GetAcessToken later exchanges the code with the same pair used to build this URL.
            SNTipView sn = new SNTipView();
            if (sn.ShowDialog() == DialogResult.OK)
            {
                _isChoose = true;
            }
            else
            {
                _isChoose = false;
            }
            _isGetAuth = true;
            string url = GetRedirectUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private string GetRedirectUrl()
        {
            // The configured redirect_uri is sent again by GetAcessToken in the token exchange, so
            // both requests carry the same value. The old key and article code are the default,
            // and _isChoose swaps in the new pair.
            string redirectUri = AppConfig.GetConfig("AppConfig", "Suning", "redirectUri");
            string url = "http://open.suning.com/api/oauth/authorize?client_id=" + SuningAppInfo.SnAppKey + "&response_type=code&redirect_uri=" + redirectUri + "&itemcode=" + SuningAppInfo.ArticleCode;
            if (_isChoose)
            {
                url = "http://open.suning.com/api/oauth/authorize?client_id=" + SuningAppInfo.NewSnAppKey + "&response_type=code&redirect_uri=" + redirectUri + "&itemcode=" + SuningAppInfo.NewArticleCode;
            }
            return url;
        }

        private void lnkManualGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = AppConfig.GetConfig("AppConfig", "Suning", "GetTokenHelp");
            // The help address comes from configuration; an empty or missing setting falls back to
            // a fixed help page.
            if (string.IsNullOrEmpty(url))
            {
                url = "http://help.example/Help.aspx";
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }


        private void btnPaste_Click(object sender, EventArgs e)
        {
            string token = null;
            // Reading the clipboard can throw while another process holds it; the exception is
            // swallowed and treated like an empty clipboard, which shows the prompt to copy the
            // code first.
            try
            {
                token = Clipboard.GetText();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(token))
            {
                txtToken.Text = token;
            }
            else
            {
                MessageBox.Show("请您先在网页中复制授权码，然后再单击本按钮");
            }
        }

        private void ShopSuningView_Load(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way leaves DialogResult as Cancel, so the Show methods
            // return false and nothing is saved.
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            //校验
            string token = string.Empty;
            string userName = string.Empty;
            bool needOrder = false;
            int expires_in = 0;
            string refresh_token = string.Empty;
            int re_expires_in = 0;
            string vendorCode = string.Empty;
            string module = string.Empty;

            // Checks run in order: account present, token text normalized, then BaseCheck
            // exchanges any code. Each failure returns early after a message.
            if (txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入苏宁网店帐号");
                return;
            }

            string tokenValue = txtToken.Text.Trim();
            // Text that starts with the "ABBACCADD" marker loses the marker, the rest is decoded
            // by Base16.FromBase16, and the decoded text replaces the box content so later steps
            // read it. Text without the marker, without "userid" and over 100 characters is
            // rejected: 150 such characters fail, while 40 pass through unchanged.
            if (tokenValue.StartsWith("ABBACCADD"))
            {
                //版本高了，
                tokenValue = tokenValue.Substring("ABBACCADD".Length);
                tokenValue = Base16.FromBase16(tokenValue);
                txtToken.Text = tokenValue;
            }
            else if (tokenValue.IndexOf("userid") < 0 && tokenValue.Length > 100)
            {
                ///判断用户授权码格式是否正确
                XtraMessageBox.Show("授权码格式错误！");
                return;
            }

            // Read before BaseCheck, because BaseCheck overwrites txtToken with the exchanged
            // access token, which no longer contains "code="; this flag later decides whether
            // expiry data is stored.
            bool isRightCode = txtToken.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
            // When the link was not opened or copied from this dialog, the app pair is asked for
            // here, before the code is exchanged with it.
            if (!Renrafen.ToolBox.Service.Cache.SuningAppInfo.InTest && !_isGetAuth)
            {
                SNTipView sn = new SNTipView();
                _isChoose = sn.ShowDialog() == DialogResult.OK;
            }
            // On success, token holds either the exchanged access token or the pasted text
            // unchanged when it had no "code="; the other outputs are only filled by an exchange.
            bool isPass = BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in, out vendorCode, out module);
            if (!isPass)
            {
                return;
            }

            this.ViewEntity.ShopName = txtShopName.Text.Trim();
            this.ViewEntity.Acount = txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            // 12 is also the system id passed to GetShopsBySys below, so saved shops fall within
            // that check.
            this.ViewEntity.SysId = 12;
            // The vendor code from the exchange is stored in Remark, which is the key the
            // duplicate check compares; a plain pasted token leaves it empty.
            this.ViewEntity.Remark = vendorCode;

            //定为LP商家
            if (module.Trim() == "LP")
            {
                // Only a module value of exactly "LP" after trimming sets IsMall; otherwise the
                // property keeps whatever the entity already had, such as an edited shop's earlier
                // value.
                this.ViewEntity.IsMall = true;
            }

            // Test mode takes the fixed test key, secret and refresh token whatever _isChoose is.
            // Outside test mode the key pair follows _isChoose in both branches, matching the pair
            // GetAcessToken used. In test mode SsPwd keeps the test refresh token only when the
            // text had no "code=", since the branch below overwrites it.
            if (Renrafen.ToolBox.Service.Cache.SuningAppInfo.InTest)
            {
                this.ViewEntity.AppKey = Renrafen.ToolBox.Service.Cache.SuningAppInfo.SnAppKey_TEST;
                this.ViewEntity.AppSecret = Renrafen.ToolBox.Service.Cache.SuningAppInfo.SnAppSecret_TEST;
                this.ViewEntity.SsPwd = Renrafen.ToolBox.Service.Cache.SuningAppInfo.TEST_RefreshToken;
            }
            else
            {
                if (_isGetAuth)
                {
                    if (_isChoose)
                    {
                        this.ViewEntity.AppKey = SuningAppInfo.NewSnAppKey;
                        this.ViewEntity.AppSecret = SuningAppInfo.NewSnAppSecret;

                    }
                    else
                    {

                        this.ViewEntity.AppKey = SuningAppInfo.SnAppKey;
                        this.ViewEntity.AppSecret = SuningAppInfo.SnAppSecret;

                    }
                }
                else
                {

                    // _isChoose was set from the answer asked for before BaseCheck exchanged the code.
                    if (_isChoose)
                    {
                        _isChoose = true;
                        this.ViewEntity.AppKey = SuningAppInfo.NewSnAppKey;
                        this.ViewEntity.AppSecret = SuningAppInfo.NewSnAppSecret;
                    }
                    else
                    {
                        _isChoose = false;
                        this.ViewEntity.AppKey = SuningAppInfo.SnAppKey;
                        this.ViewEntity.AppSecret = SuningAppInfo.SnAppSecret;

                    }
                }
            }


            if (isRightCode)
            {
                //如果用户用的编码是第二种授权码时，有授权期限
                this.ViewEntity.SsPwd = refresh_token;
                // Expiry is stored only when a code was exchanged. R2_expires_in is the ToolServer
                // time plus expires_in seconds, and W2_expires_in is the same time plus
                // re_expires_in seconds; for example, an expires_in of 86400 gives a time one day
                // later.
                this.ViewEntity.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(expires_in));
                this.ViewEntity.W2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(re_expires_in));
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }

            ShopViewEntity viewEntity = this.ViewEntity;

            //判断当前帐号是否已经授权
            int[] sysId ={ 12 };
            // Any other shop of system 12 with the same non-empty Remark blocks the save;
            // comparing Id with ShopId lets the shop being edited match itself. An empty Remark
            // never matches, so plain tokens pass this check.
            IList<Sys_shop> shops = ShopData.GetShopsBySys(sysId);
            foreach (Sys_shop shop in shops)
            {
                if (!string.IsNullOrEmpty(shop.Remark) && shop.Remark == this.ViewEntity.Remark && shop.Id != viewEntity.ShopId)
                {
                    XtraMessageBox.Show("当前授权码已授权" + shop.Name + "。" + Environment.NewLine + "请务必使用当前网店帐号登录苏宁，以获取与当前帐号匹配的授权码!");
                    return;
                }
            }
            //保存数据

            this.Presenter.OnSave(viewEntity);
        }



        private bool BaseCheck(out string token, out string userName, out bool needOrder, out int expires_in, out string refresh_token, out int re_expires_in, out string vendorCode, out string module)
        {
            bool isPass = true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = 0;
            refresh_token = string.Empty;
            re_expires_in = 0;
            vendorCode = string.Empty;
            module = string.Empty;
            // Returns false after showing a message when the text is empty or the exchange yields
            // no token; text without "code=" (case-insensitive) is taken as the token as-is, with
            // no network call.
            string pasteStr = txtToken.Text.Trim();
            if (string.IsNullOrEmpty(pasteStr))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            string token_code = string.Empty;

            if (pasteStr.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = pasteStr;
                return isPass;
            }

            int code_index = pasteStr.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            token_code = pasteStr.Substring(code_index + 5);

            int index = token_code.IndexOf("&");
            if (index > 0)
            {
                token_code = token_code.Substring(0, index);
            }

            DateTime dt = DateTime.MinValue;

            string access_token = string.Empty;
            string signCode = string.Empty;
            string state = string.Empty;

            code_index = pasteStr.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (code_index >= 0)
            {
                state = pasteStr.Substring(code_index + 6);

                index = state.IndexOf("&");
                if (index > 0)
                {
                    state = state.Substring(0, index);
                }
            }
            string errMsg = string.Empty;

            // Errors are not thrown to here: network or parse failures leave token empty and fall
            // through to the messages below.
            GetAcessToken(token_code
                , out userName
                , out token
                , out needOrder
                , out errMsg
                , out expires_in
                , out refresh_token
                , out re_expires_in
                , out vendorCode
                , out module);
            if (string.IsNullOrEmpty(token))
            {
                // needOrder is set for any error reply other than the sub-account permission ones;
                // the box is cleared and the configured order page is opened.
                if (needOrder)
                {
                    txtToken.Text = string.Empty;

                    XtraMessageBox.Show("您还未在苏宁服务市场订购易掌柜！" + Environment.NewLine + "请先订购易掌柜苏宁版本");
                    string url = AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");

                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                else
                {
                    txtToken.Text = string.Empty;

                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        // A sub-account permission error opens the configured help page and
                        // returns. Every other failure, including network errors with no reply,
                        // reopens the authorize URL for the current pair.
                        if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");

                            //打开帮助页面
                            string helpUrl = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
                            return false;
                        }

                    }
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                    //打开授权页面
                    string url = GetRedirectUrl();

                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }

                return false;
            }
            else
            {
                // The access token replaces the pasted URL in the box, so a second Save takes the
                // no-"code=" path and does not exchange the used code again.
                txtToken.Text = token;
            }

            return isPass;
        }


        private void GetAcessToken(string code
    , out string userName
    , out string token
    , out bool needOrder
    , out string errMsg
    , out int expires_in
    , out string refresh_token
    , out int re_expires_in
    , out string vendorCode
    , out string module)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;
            vendorCode = string.Empty;
            module = string.Empty;

            string appKey = SuningAppInfo.SnAppKey;
            string appSecret = SuningAppInfo.SnAppSecret;
            // Same pair choice as GetRedirectUrl, so the code is exchanged with the client that
            // issued it, together with the same configured redirect_uri.
            if (_isChoose)
            {
                appKey = SuningAppInfo.NewSnAppKey;
                appSecret = SuningAppInfo.NewSnAppSecret;
            }

            string redirectUri = AppConfig.GetConfig("AppConfig", "Suning", "redirectUri");

            string url = "https://open.suning.com/api/oauth/token";
            url = UrlUtil.AddParmToUrl(url, "client_id", appKey);
            url = UrlUtil.AddParmToUrl(url, "client_secret", appSecret);
            url = UrlUtil.AddParmToUrl(url, "code", code);
            url = UrlUtil.AddParmToUrl(url, "redirect_uri", redirectUri);
            url = UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");

            // Two retry levels: the inner loop sends up to three requests and sleeps one second
            // after an empty or busy reply. The outer do-while repeats the whole attempt only
            // while no response object was obtained, for at most four passes (count 0, then
            // ++count 1 to 3).
            int count = 0;
            HttpWebRequest r = null;
            System.Net.WebResponse resp = null;
            Stream reqStream = null;
            StreamReader sr = null;
            do
            {
                r = null;
                resp = null;
                reqStream = null;
                sr = null;
                try
                {
                    string resPara = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {


                        //改成post请求
                        byte[] data = System.Text.Encoding.ASCII.GetBytes(url.Replace("https://open.suning.com/api/oauth/token?", ""));
                        // The parameters built above as a query string are posted as a form body:
                        // the Replace removes the endpoint and "?" prefix, leaving the parameter
                        // list. ASCII encoding turns any non-ASCII character into '?'. The request
                        // itself goes to whatever address MarketUrl.Of returns.
                        r = (HttpWebRequest)HttpWebRequest.Create(SdkSupport.MarketUrl.Of("suning", "https://open.suning.com/api/oauth/token/"));
                        r.Method = "POST";
                        r.ContentType = "application/x-www-form-urlencoded";
                        r.ContentLength = data.Length;

                        using (Stream stream = r.GetRequestStream())
                        {
                            stream.Write(data, 0, data.Length);
                        }

                        using (WebResponse response = r.GetResponse())
                        {
                            // resp keeps the response after the using block disposes it; the outer
                            // loop only tests it for null, and finally closes it again.
                            resp = response;
                            sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                            resPara = sr.ReadToEnd();

                        }
                        // An empty body or a reply containing the busy text triggers another try;
                        // after the third try resPara holds the last reply, whatever it was.
                        if (!string.IsNullOrEmpty(resPara) && resPara.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    // Token values are masked in the log: "access_token":"abc" is written as
                    // "access_token":"***", and refresh_token likewise; other fields are logged as
                    // received.
                    Renrafen.CommonUtil.Log.WriteLog("苏宁用户授权返回结果：" + Regex.Replace(resPara, "\"(access_token|refresh_token)\"\\s*:\\s*\"[^\"]*\"", "\"$1\":\"***\""));
                    if (!string.IsNullOrEmpty(resPara))
                    {

                        // The cast to JObject throws for a reply that is not a JSON object; the
                        // catch below logs it and the outputs stay empty.
                        Newtonsoft.Json.Linq.JObject resplObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(resPara);
                        Newtonsoft.Json.Linq.JValue error = (Newtonsoft.Json.Linq.JValue)resplObj["error"];
                        // An "error" field that converts to a positive number ends the exchange,
                        // and break leaves the do-while. A description with either sub-account
                        // permission phrase becomes errMsg with needOrder false; any other
                        // description, or none, sets needOrder true.
                        if (error != null && DataConvert.ToInt(error.Value) > 0)
                        {
                            Newtonsoft.Json.Linq.JValue error_description = (Newtonsoft.Json.Linq.JValue)resplObj["error_description"];
                            if (error_description != null)
                            {
                                string err_description = DataConvert.ToString(error_description.Value);
                                if (!string.IsNullOrEmpty(err_description) && (err_description.IndexOf("请联系主账号添加权限") >= 0 || err_description.IndexOf("请联系商家主账号添加授权权限") >= 0))
                                {
                                    errMsg = err_description;
                                    needOrder = false;
                                }
                                else
                                {
                                    Log.WriteLog(errMsg);
                                    needOrder = true;
                                }
                            }
                            else
                            {

                                needOrder = true;
                            }
                            break;
                        }

                        // Each field is copied only when present, so a missing field keeps the
                        // empty or zero default set at the top.
                        Newtonsoft.Json.Linq.JValue accessToken = (Newtonsoft.Json.Linq.JValue)resplObj["access_token"];
                        if (accessToken != null)
                        {
                            token = DataConvert.ToString(accessToken.Value);
                        }
                        Newtonsoft.Json.Linq.JValue sn_userName = (Newtonsoft.Json.Linq.JValue)resplObj["suning_user_name"];
                        if (sn_userName != null)
                        {
                            userName = DataConvert.ToString(sn_userName.Value);
                        }
                        Newtonsoft.Json.Linq.JValue reexpires_in = (Newtonsoft.Json.Linq.JValue)resplObj["re_expires_in"];

                        if (reexpires_in != null)
                        {
                            re_expires_in = DataConvert.ToInt(reexpires_in.Value);
                        }

                        Newtonsoft.Json.Linq.JValue expiresIn = (Newtonsoft.Json.Linq.JValue)resplObj["expires_in"];

                        if (expiresIn != null)
                        {
                            expires_in = DataConvert.ToInt(expiresIn.Value);
                        }

                        Newtonsoft.Json.Linq.JValue refreshToken = (Newtonsoft.Json.Linq.JValue)resplObj["refresh_token"];
                        if (refreshToken != null)
                        {
                            refresh_token = DataConvert.ToString(refreshToken.Value);
                        }

                        Newtonsoft.Json.Linq.JValue vendorCode_t = (Newtonsoft.Json.Linq.JValue)resplObj["vendorCode"];
                        if (vendorCode_t != null)
                        {
                            vendorCode = DataConvert.ToString(vendorCode_t.Value);
                        }
                        Newtonsoft.Json.Linq.JValue Module = (Newtonsoft.Json.Linq.JValue)resplObj["module"];
                        if (Module != null)
                        {
                            module = DataConvert.ToString(Module.Value);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed. If one came before a response, resp
                    // stays null and the outer loop retries; after a response, the loop ends with
                    // the outputs as they stand.
                    Log.WriteLog(ex);
                }
                finally
                {
                    // The reader and response are closed here even when reading or parsing failed.
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (reqStream != null)
                    {
                        reqStream.Close();
                        reqStream.Dispose();
                    }
                    if (resp != null)
                    {
                        resp.Close();
                    }

                }
            } while (resp == null && ++count <= 3);
        }

        //复制链接
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same prompt and flag setting as btnGet_Click, but the URL is put on the clipboard
            // for the user to open in any browser.
            SNTipView sn = new SNTipView();
            if (sn.ShowDialog() == DialogResult.OK)
            {
                _isChoose = true;
            }
            else
            {
                _isChoose = false;
            }
            _isGetAuth = true;
            string url = GetRedirectUrl();
            Clipboard.SetDataObject(url);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base form then
            // releases its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lnkManualGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGet = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(300, 94);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(112, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(300, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 17;
            this.label4.Text = "1.首次配置，请先";
            // 
            // lnkManualGetAuthCodeHelp
            // 
            this.lnkManualGetAuthCodeHelp.Location = new System.Drawing.Point(292, 179);
            this.lnkManualGetAuthCodeHelp.Name = "lnkManualGetAuthCodeHelp";
            this.lnkManualGetAuthCodeHelp.Size = new System.Drawing.Size(123, 15);
            this.lnkManualGetAuthCodeHelp.TabIndex = 6;
            this.lnkManualGetAuthCodeHelp.TabStop = true;
            this.lnkManualGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkManualGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkManualGetAuthCodeHelp_LinkClicked);
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(179, 202);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(109, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lnkManualGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.btnGet);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtToken);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(-2, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 233);
            this.groupBox1.TabIndex = 21;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(382, 178);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 97;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(299, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(119, 14);
            this.labelControl1.TabIndex = 19;
            this.labelControl1.Text = "如:XXX旗舰店(专营店)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(77, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 18;
            this.label3.Text = "3.复制后，请单击";
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(300, 154);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(111, 23);
            this.btnGet.TabIndex = 5;
            this.btnGet.Text = "获取并复制授权码";
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(299, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "2.已订购用户，请";
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(79, 72);
            this.txtToken.Multiline = true;
            this.txtToken.Name = "txtToken";
            this.txtToken.PasswordChar = '*';
            this.txtToken.Size = new System.Drawing.Size(209, 122);
            this.txtToken.TabIndex = 3;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(21, 77);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 7;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 232);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 6;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(9, 15);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "苏宁帐号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(9, 44);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "店铺名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(79, 12);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(209, 21);
            this.txtAcount.TabIndex = 1;
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(80, 41);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(208, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label1.Location = new System.Drawing.Point(315, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(343, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(257, 239);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ShopSuningView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 270);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 298);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 298);
            this.Name = "ShopSuningView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "苏宁店铺配置";
            this.Load += new System.EventHandler(this.ShopSuningView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
