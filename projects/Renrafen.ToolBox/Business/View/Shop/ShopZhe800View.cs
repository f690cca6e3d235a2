/*
 * Runs a modal dialog for adding or editing a shop entry. It fills the controls from a
 * ShopViewEntity, lets the user fetch an authorization code in the browser and paste it, and on
 * save exchanges that code for an access token before handing the entity to the presenter. The
 * Show* methods block in ShowDialog and return true only when OnSaveSuc has set DialogResult to
 * OK. BaseCheck chooses a direct token request or a relay request from the shared
 * Zhe800AppInfo.isTurn flag, and falls back to the relay when no token comes back. The ViewEntity
 * property keeps the control bindings attached whenever the entity is replaced or recreated.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 折800店铺视图
    /// </summary>
    internal partial class ShopZhe800View : DevExpress.XtraEditors.XtraForm
        , IShopZhe800View
    {

        #region 构造方法

        public ShopZhe800View()
        {
            InitializeComponent();

            // The icon is set after InitializeComponent, so it replaces whatever the designer
            // assigned.
            this.Icon = Tool.ToolServer.ToolBoxIcon;
        }

        #endregion 构造方法

        #region IView接口成员

        public void OnSaveSuc()
        {
            // Setting DialogResult to OK is what makes the pending ShowDialog call in
            // ShowViewForAddShop or ShowViewForEditShop return true; Close then ends the modal
            // loop.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null entity from the caller means there is nothing to report, so no error dialog
            // appears.
            if (viewEntity == null)
            { return; }
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        public bool ShowViewForAddShop()
        {
            // Every field is cleared because the same form instance may be reused after an earlier
            // edit. Setting ViewEntity to null makes the next read of the property create a fresh,
            // freshly bound entity.
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";
            this.ViewEntity = null;
            this.lblAuthcodeInfo.Visible = false;

            // ShowDialog blocks until the form closes. Cancel or the window's close box leave a
            // result other than OK, so this method returns false for them.
            this.ShowDialog();

            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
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
            // The account is locked while editing, and txtAcount_EditValueChanged still runs when
            // Text is assigned here. With an empty shop name box it copies the account into the
            // shop name, but the next line overwrites that with the stored name.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;
            this.ViewEntity = viewEntity;
            // An empty stored AuthCode makes the red expired-code warning visible, so the user
            // knows a new code is needed before saving.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }

            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public IShopZhe800Presenter Presenter
        {
            get;
            set;
        }

        #endregion IView接口成员

        #region 私方法-数据绑定

        /// <summary>
        /// 将界面展示数据绑定到“展示实体”里
        /// 
        /// 里面包括了viewEntity为null的处理
        /// 
        /// 主要用于实体的自动验证
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // Passing null (as the ViewEntity setter does when it is cleared) binds nothing. The
            // getter later creates and binds a new entity.
            if (viewEntity == null)
            { return; }

            // Only account, shop name and auth code are bound for automatic validation. The
            // fruitful-account user name and password boxes are copied into the entity by hand in
            // btnSave_Click.
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
        }

        /// <summary>
        /// Backing field for ViewEntity. Read it only through the property, which creates and binds
        /// it on first access.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        /// <summary>
        /// 获取或设置正在编辑的店铺展示实体
        /// 
        /// 如果为空，则新建一个并与控件绑定
        /// 
        /// (保证了不管怎么赋值。控件都被绑定了)
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazy creation keeps the rule that any entity read through this property is
                // already bound to the controls, even right after it was set to null.
                if (_viewEntity == null )
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }

                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                // Every assignment rebinds, including assignments of an entity passed in from
                // outside in ShowViewForEditShop.
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }


        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = @"http://www.shopvendor.example/services/Service.aspx?id=36";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public string GetRedirectUrl()
        {
            string redirect_url = @"http://auth.shopvendor.example/zhe800.aspx";
              
            // The redirect URI and the client id are concatenated without URL encoding, and state
            // is fixed at 1. The same string is opened by btnGetAuthCode, copied by
            // linkLabel1_LinkClicked_1, and reopened by BaseCheck when a code is rejected.
            string url = "https://openapi.zhe800.com/oauth/code?response_type=code&client_id=" + Business.Service.Cache.Zhe800AppInfo.AppKey + "&state=1&redirect_uri=" + redirect_url;

            return url;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = GetRedirectUrl();
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed or empty paste leaves it blank rather than
            // showing stale text.
            this.txtAuthCode.Text = "";

            string txt = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard. The exception is swallowed, and the empty txt falls through to the
                // "no data" message below.
                txt = Clipboard.GetText();
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(txt))
            {
                this.txtAuthCode.Text = txt;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            string refresh_token = string.Empty;
            bool needOrder = false;
            int expires_in = 0;
            string msg = string.Empty;
            int re_expires_in = 0;

            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入折800网店帐号");

                return;
            }

            // This must be computed before BaseCheck runs, because a successful exchange
            // overwrites txtAuthCode with the bare token, which no longer contains "code=". True
            // means a fresh code was exchanged and expiry data is available.
            bool isOldShop = this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

            // BaseCheck shows its own messages on failure, so a false result simply aborts the
            // save.
            bool beSuc = BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);
            if (!beSuc)
            {
                return;
            }

            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            // SysId is set on every save, so an edited entity is always tagged with this platform.
            this.ViewEntity.SysId = (int)enumSourcePlatform.Zhe800;//折800平台ID
            this.ViewEntity.SsUserName = this.txt_renrafenUserName.Text;
            this.ViewEntity.SsPwd = this.txt_renrafenPwd.Text;
            if (isOldShop)
            {
                this.ViewEntity.Remark = refresh_token;
                // expires_in is a lifetime in seconds, added to the TaobaoTime clock. For example,
                // 86400 gives an expiry one day after the moment of saving.
                this.ViewEntity.R2_expires_in = Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(CommonUtil.DataConvert.ToDouble(expires_in));
                this.ViewEntity.W2_expires_in = Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(CommonUtil.DataConvert.ToDouble(re_expires_in));
                this.ViewEntity.HasExpiryInfo = true;

            }
            else
            {
                // A pasted token has no lifetime information, so the entity is marked as carrying
                // none and the expiry fields are left as they were.
                this.ViewEntity.HasExpiryInfo = false;
            }
            
            ShopViewEntity viewEntity = this.ViewEntity;
            // Persisting is delegated to the presenter. It is expected to report back through
            // OnSaveSuc or OnSaveFail.
            this.Presenter.OnSave(viewEntity);
            
        }


        /// <summary>
        /// 请求数据
        /// </summary>
        /// <param name="token"></param>
        /// <param name="userName"></param>
        /// <param name="needOrder"></param>
        /// <param name="expires_in"></param>
        /// <param name="refresh_token"></param>
        /// <param name="re_expires_in"></param>
        /// <returns></returns>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out int expires_in, out string refresh_token, out int re_expires_in)
        {

            // All out values are reset first, so every early return leaves empty tokens and zero
            // lifetimes.
            bool suc = true;//验证是否成功
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = 0;
            refresh_token = string.Empty;
            re_expires_in = 0;

            string autoCode = this.txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(autoCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            string strCode = string.Empty;
            // Text without "code=" is taken as an access token pasted in an older mode. It is
            // accepted as is and no network call is made.
            if (autoCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                //授权码可能是用老模式取到的access_token
                token = autoCode;
                return suc;
            }

            int s = autoCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            strCode = autoCode.Substring(s + 5);
            int t = strCode.IndexOf("&");
            if (t > 0)
            {
                strCode = strCode.Substring(0, t);
            }
             
            #region 解析数据
            DateTime R2_expires_in = DateTime.MinValue;
            string access_token = string.Empty;
            string refresh_token_1 = string.Empty;
            string state = string.Empty;
            // state is extracted the same way and stays empty when the pasted text has no "state="
            // part.
            s = autoCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (s >= 0)
            {
                state = autoCode.Substring(s + 6);
                t = state.IndexOf("&");
                if (t > 0)
                {
                    state = state.Substring(0, t);
                }
            }
            string errMsg = string.Empty;
            // isTurn is static cache state, so once it is set every later save in this process
            // goes straight to the relay.
            if (Zhe800AppInfo.isTurn)
            {
                CommonUtil.Log.WriteLog("通过云帆授权");
                GetAcessTokenFromRENRAFEN(strCode, state, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
            }
            else
            {
                CommonUtil.Log.WriteLog("直接授权");
                GetAcessToken(strCode, state, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
            }

            // A failed exchange permanently switches isTurn on and retries through the relay. When
            // isTurn was already on, this means the relay is called a second time.
            if (string.IsNullOrEmpty(token))
            {
                //如直接授权失败，启用云帆授权
                Business.Service.Cache.Zhe800AppInfo.isTurn = true;
                CommonUtil.Log.WriteLog("通过云帆授权");
                GetAcessTokenFromRENRAFEN(strCode, state, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
            }
            if (string.IsNullOrEmpty(token))
            {
                // The order and help URLs come from the AppConfig file. The account is sent to the
                // ordering page rather than back to the authorization page.
                if (needOrder)
                {
                    this.txtAuthCode.Text = string.Empty;

                    XtraMessageBox.Show("您还未在有赞服务市场订购易掌柜！" + Environment.NewLine + "请先订购易掌柜有赞版本");

                    string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");

                    CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                else
                {
                    //增加子帐号未授权信息提示
                    this.txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        // A sub-account permission error opens the sub-account help page and
                        // returns early, skipping the generic "invalid or expired" message below.
                        if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            //打开关子账号授权帮助文字
                            string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");

                    // For any other failure the authorization page is reopened, so the user can
                    // fetch a new code right away.
                    string url1 = GetRedirectUrl();
                    CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url1);
                }
                return false;
            }
            else
            {
                //取到TOKEN则显示为该TOKEN
                this.txtAuthCode.Text = token;
                return suc;
            }
            #endregion
        }

        #endregion 私方法-数据绑定

        /// <summary>
        /// 授权码换取Token
        /// </summary>
        /// <param name="code">授权码</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        private void GetAcessToken(string code, string state, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            // As the body shows, only token, expires_in and refresh_token can be filled here.
            // userName, needOrder, errMsg and re_expires_in keep these defaults.
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;

            string appKey = Zhe800AppInfo.AppKey;
            string appSecret = Zhe800AppInfo.AppSecret;
            string re_url = @"http://auth.shopvendor.example/zhe800.aspx"; ;

            // The parameters are assembled as a query string only so that the prefix can be
            // stripped off below to form the POST body. This relies on AddParmToUrl producing
            // "base?name=value&..." text.
            string url = string.Format("https://openapi.zhe800.com/oauth/token");
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "client_id", appKey);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "client_secret", appSecret);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "code", code);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "redirect_uri", re_url);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "state", state);
            //这个步骤出现重试三次的策略是因为我们发现在突然访问较多时zhe800会出现拒绝请求的情况，但是过一会就好了，所以在这里做了一个失败重试策略
            int error_retry_count = 0;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream s = null;
            StreamReader sr = null;

            // The outer loop repeats only when no response object was obtained, meaning an
            // exception came before GetResponse returned. error_retry_count allows up to three
            // repeats, so at most four rounds run in total.
            do
            {
                request = null;
                response = null;
                s = null;
                sr = null;
                try
                {
                    string responseForValidate = string.Empty;
                    string post = url.Replace("https://openapi.zhe800.com/oauth/token?","");
                    // The inner loop makes up to three POSTs. It stops at the first non-empty
                    // reply that lacks the busy marker text and waits one second between attempts.
                    for (int i = 1; i <= 3; i++)
                    {
                        // The body is encoded as ASCII, so any non-ASCII character in the
                        // parameters becomes '?'.
                        byte[] data = System.Text.Encoding.ASCII.GetBytes(post);
                        request = WebRequest.Create("https://openapi.zhe800.com/oauth/token") as HttpWebRequest;
                        request.Method = "POST";

                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = data.Length;
                        using (Stream writeStream = request.GetRequestStream())
                        {
                            writeStream.Write(data, 0, data.Length);
                        }
                        using (WebResponse rp = request.GetResponse())
                        {
                            response = (HttpWebResponse)rp;
                            Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                            sr = new StreamReader(rp.GetResponseStream(), encode);
                            responseForValidate = sr.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(responseForValidate) && responseForValidate.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(responseForValidate))
                    {
                        // Each field is read only if present, so an error reply without
                        // access_token leaves token empty. BaseCheck treats that as failure.
                        JObject json = (JObject)JsonConvert.DeserializeObject(responseForValidate);
                        JValue access_token_ = (JValue)json["access_token"];
                        if (access_token_ != null)
                        {
                            token = CommonUtil.DataConvert.ToString(access_token_.Value);
                        }
                        JValue expires_in_ = (JValue)json["expires_in"];
                        if (expires_in_ != null)
                        {
                            expires_in = CommonUtil.DataConvert.ToInt(expires_in_.Value);
                        }
                        JValue refresh_token_ = (JValue)json["refresh_token"];
                        if (refresh_token_ != null)
                        {
                            refresh_token = CommonUtil.DataConvert.ToString(refresh_token_.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (s != null)
                    {
                        s.Close();
                        s.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }

            } while (response == null ? ++error_retry_count <= 3 : false);
        }
        /// <summary>
        /// 授权码换取Token
        /// </summary>
        /// <param name="code">授权码</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        private void GetAcessTokenFromRENRAFEN(string code, string state, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;

            string appKey = Zhe800AppInfo.AppKey;
            string appSecret = Zhe800AppInfo.AppSecret;
            string re_url = @"http://auth.shopvendor.example/zhe800.aspx"; ;

            // Unlike the direct exchange, the relay gets every parameter, including the client
            // secret and the time-based password, in the query string of a single GET.
            string url = string.Format("http://api.shopvendor.example/Handlers/DefaultZhe800ClientHandler.ashx");
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "client_id", appKey);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "client_secret", appSecret);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "code", code);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "redirect_uri", re_url);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "state", state);
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "method", "authcode");
            url = CommonUtil.UrlUtil.AddParmToUrl(url, "renrafenPassword", GetSszgpassword());
            string result = "";
            string url_ = url;
            try
            {
                WebClient wc = new WebClient();
                // There is no retry here. Any network or parse exception is logged and leaves
                // token empty.
                byte[] bytes = wc.DownloadData(url_);
                result = System.Text.Encoding.UTF8.GetString(bytes);
                if (!string.IsNullOrEmpty(result))
                {
                    JObject json = (JObject)JsonConvert.DeserializeObject(result);

                    JValue access_token_ = (JValue)json["access_token"];
                    if (access_token_ != null)
                    {
                        token = CommonUtil.DataConvert.ToString(access_token_.Value);
                    }
                    JValue expires_in_ = (JValue)json["expires_in"];
                    if (expires_in_ != null)
                    {
                        expires_in = CommonUtil.DataConvert.ToInt( expires_in_.Value);
                    }
                    JValue refresh_token_ = (JValue)json["refresh_token"];
                    if (refresh_token_ != null)
                    {
                        refresh_token = CommonUtil.DataConvert.ToString(refresh_token_.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // The token is reset because an exception thrown partway through parsing could
                // otherwise leave a partly filled result.
                token = string.Empty;
                CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 获取sszgpassword参数的值
        /// </summary>
        /// <returns></returns>
        private static string GetSszgpassword()
        {
            //在sszgPassword参数的值中加入当天已过的分钟数
            string key = "YOUR_PASSWORD_KEY";
            // Midnight is rebuilt by formatting the date and parsing it back, and the minutes
            // since then are appended to the fixed key. For example, a TaobaoTime of 08:30:15
            // gives 510.25, so the result is the key followed by "510.25".
            string strDate = Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dt = DateTime.Parse(strDate);

            TimeSpan ttmp = Tool.ToolServer.Taobao.TaobaoTime.Subtract( dt);
            return key + ttmp.TotalMinutes.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes the Show* methods return false.
            this.Close();
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            //调正名称的正确性
            string account = this.txtAcount.Text.Trim();
            // The shop name follows the account while it is empty, or while it differs from the
            // account by exactly one trailing character, as happens when typing or deleting one
            // character. For example, a shop name of "abc" with account "abcd" passes because
            // "abcd" starts with "abc" and 3+1 equals 4. In C#, && binds tighter than ||, so each
            // prefix test pairs with its own length test.
            if (this.txtShopName.Text.Trim().Length <= 0
                    || ((account.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 
                                && this.txtShopName.Text.Trim().Length + 1 == account.Length
                        || this.txtShopName.Text.Trim().IndexOf(account, StringComparison.OrdinalIgnoreCase) == 0
                                && this.txtShopName.Text.Trim().Length == account.Length + 1)))
            {
                this.txtShopName.Text = account;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = @"http://www.shopassistant.example/Help.aspx";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.shopvendor.example/Reg.aspx";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.shopvendor.example/RegPsw.aspx";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed service page in the default browser.
            string url = "http://www.shopvendor.example/services/Service.aspx?id=31";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = GetRedirectUrl();
            // Copies the same authorization URL that btnGetAuthCode opens, so the user can paste
            // it into a browser of their choice.
            System.Windows.Forms.Clipboard.SetDataObject(url);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
    }
}
