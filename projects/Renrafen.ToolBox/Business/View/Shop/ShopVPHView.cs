/*
 * Runs a modal dialog that adds or edits a shop's VIP storefront settings and turns a pasted
 * OAuth2 authorization result into an access token before saving. Callers open it with
 * ShowViewForAddShop or ShowViewForEditShop. Each fills the fields, sets ViewEntity and blocks in
 * ShowDialog, then returns true only when DialogResult is OK. On save, btnSave_Click checks the
 * inputs. BaseCheck then either accepts the text as a token or extracts the code and calls
 * GetAcessToken to exchange it. The results go onto ViewEntity and are passed to Presenter.OnSave,
 * which reports back through OnSaveSuc or OnSaveFail.
 */
using System;
using System.Text;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopVPHView : DevExpress.XtraEditors.XtraForm, IView.Shop.IShopVPHView
    {
        /// <summary>
        /// Backing field for ViewEntity. Null means no entity exists yet, and the next read of
        /// ViewEntity creates and binds a fresh one.
        /// </summary>
        private Renrafen.ToolBox.ViewEntity.ShopViewEntity _viewEntity = null;

        public ShopVPHView()
        {
            InitializeComponent();
            // Set after InitializeComponent so the shared toolbox icon replaces any icon the
            // designer code assigned.
            this.Icon = Tool.ToolServer.ToolBoxIcon;
        }
        #region IShopVPHView 成员

        /// <summary>
        /// 保存成功
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting OK before Close is what makes ShowViewForAddShop and ShowViewForEditShop
            // return true once ShowDialog returns.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 保存失败
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            // The argument only decides whether anything is shown. The errors displayed come from
            // the form's own ViewEntity.
            if (viewEntity == null)
            { return; }
            ErrInfoShow.ShowError(this.ViewEntity);
        }
        /// <summary>
        /// 添加店铺时显示视图
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            // Clearing the entity makes the next ViewEntity read create a new, freshly bound
            // entity, so values from an earlier edit do not leak into the new shop.
            this.ViewEntity = null;
            lblAuthcodeInfo.Visible = false;
            // Blocks until the form closes, through OnSaveSuc, btnCancel_Click or the window's
            // close box.
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 编辑店铺时显示视图
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            // The account cannot be changed while editing. Only the shop name, supplier ID and
            // auth code stay editable.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            // Assigning through the property re-registers the field-to-control links on the passed
            // entity, so the save step writes into the caller's own object.
            this.ViewEntity = viewEntity;

            // An empty stored auth code shows the red warning label so the user knows to authorize
            // again before saving.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                lblAuthcodeInfo.Visible = true;
            }
            else
            {
                lblAuthcodeInfo.Visible = false;
            }

            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 视图对应的presenter
        /// </summary>
        public Business.IPresenter.Shop.IShopVPHPresenter Presenter
        {
            // Must be assigned before the user clicks Save, because btnSave_Click calls
            // Presenter.OnSave without checking it for null.
            get;
            set;
        }
        #region ViewEntity

        /// <summary>
        /// 将ShopViewEntity实体中的属性与界面建立关联
        /// </summary>
        /// <param name="viewEntity">ShopViewEntity实体</param>
        private void RegisterCtlToShopViewEntity(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // Links each named entity property to its input control through
            // RelativePropertyToControl. The property names must match ShopViewEntity's members as
            // strings.
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
        }
        /// <summary>
        /// ViewEntity
        /// </summary>
        private Renrafen.ToolBox.ViewEntity.ShopViewEntity ViewEntity
        {
            get
            {
                // Lazy creation: the first read after a null assignment builds an entity and
                // registers the control links once.
                if (_viewEntity == null)
                {
                    _viewEntity = new Renrafen.ToolBox.ViewEntity.ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                // Registration also runs for a null value, but RegisterCtlToShopViewEntity returns
                // at once in that case.
                this.RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        #endregion

        #endregion

        private void btnOrder_Click(object sender, EventArgs e)
        {
            while (true)
            {
                string url = "http://www.vendor.example/services/Service.aspx?id=35";
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                break;
            }
        }
        /// <summary>
        /// 获取winform授权登录地址
        /// </summary>
        /// <returns></returns>
        public string GetRedirectUrl()
        {
            string url = "http://auth.vendor.example/vip.aspx";
            // Builds the OAuth2 authorize address with response_type=code, the cached app key as
            // client_id and the fixed redirect address. The same redirect value is sent again in
            // GetAcessToken's token request.
            string url2 = @"https://auth.vip.com/oauth2/authorize?" + @"response_type=code&client_id=" + Service.Cache.VPHAppInfo.VPHAppKey + "&redirect_uri=" + url;
            return url2;
        }
        /// <summary>
        /// 获取授权验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Opens the authorize page in the default browser. The user then copies the redirected
            // address and brings it back with btnPaste_Click.
            string url = GetRedirectUrl();
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 粘贴授权验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed or empty paste leaves it empty rather than
            // holding old text.
            txtAuthCode.Text = "";
            string text = null;
            try
            {
                // Any clipboard exception is swallowed, so a read failure is treated the same as
                // an empty clipboard and shows the hint below.
                text = Clipboard.GetText();
            }
            catch { }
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
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            string refresh_token = string.Empty;
            bool needOrder = false;
            int expires_in = 0;
            int re_expires_in = 0;

            // Both the account and supplier ID checks run before BaseCheck, so a missing field
            // never triggers a network call.
            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入唯品会网店帐号");
                return;
            }
            if (this.txtUserId.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入唯品会供应商ID");
                return;
            }


            // Computed before BaseCheck because BaseCheck replaces txtAuthCode's text with the
            // obtained token. After that call, "code=" would no longer be found.
            bool hasEpInfo = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
            // On failure BaseCheck has already shown its own message, so this method simply stops.
            bool succ = this.BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);
            if (!succ)
            {
                return;
            }
            ViewEntity.ShopName = this.txtShopName.Text.Trim();
            ViewEntity.Acount = this.txtAcount.Text.Trim();
            ViewEntity.AuthCode = token;
            ViewEntity.SysId = 19;
            // Remark holds the supplier ID typed into txtUserId.
            ViewEntity.Remark = this.txtUserId.Text.Trim();

            if (hasEpInfo)
            {
                // Expiry times are TaobaoTime plus the returned seconds. For example, expires_in
                // 86400 gives one day after that time. They are set only when a code was exchanged
                // on this save.
                ViewEntity.R2_expires_in = Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(CommonUtil.DataConvert.ToDouble(expires_in));
                ViewEntity.W2_expires_in = Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(CommonUtil.DataConvert.ToDouble(re_expires_in));
                ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                // When the text was used directly as a token, no expiry data exists, and the
                // entity is flagged so.
                ViewEntity.HasExpiryInfo = false;
            }
            Renrafen.ToolBox.ViewEntity.ShopViewEntity view = this.ViewEntity;
            this.Presenter.OnSave(view);
        }
        /// <summary>
        /// Returns true with token filled when the auth code box holds either a bare token or a
        /// redirect text whose code can be exchanged. Otherwise it shows a message, clears the box
        /// and returns false. Every out value starts empty or zero.
        /// </summary>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            bool succ = true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = 0;
            refresh_token = string.Empty;
            re_expires_in = 0;
            string tokenInfo = (this.txtAuthCode.Text.Trim());
            if (string.IsNullOrEmpty(tokenInfo))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;

            }

            string code = string.Empty;
            // Text without "code=" is taken as an access token as it stands, with no network call
            // and no expiry data.
            if (tokenInfo.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = tokenInfo;
                return succ;
            }
            int index = tokenInfo.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            // Takes everything after "code=" and cuts at the next "&". For example,
            // "...?code=abc&state=xy" gives code "abc".
            code = tokenInfo.Substring(index + 5);
            int index2 = code.IndexOf("&");
            if (index2 > 0)
            {
                code = code.Substring(0, index2);
            }

            string checkToken = string.Empty;
            // The state value is extracted the same way, by cutting after "state=" at the next
            // "&".
            index = tokenInfo.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                checkToken = tokenInfo.Substring(index + 6);
                index2 = checkToken.IndexOf("&");
                if (index2 > 0)
                {
                    checkToken = checkToken.Substring(0, index2);
                }
            }
            string strResult = string.Empty;
            GetAcessToken(code, out userName, out token, out needOrder, out strResult, out expires_in, out refresh_token, out re_expires_in);

            // An empty token means the exchange gave no access_token, whether the request failed
            // or the response lacked the field.
            if (string.IsNullOrEmpty(token))
            {
                if (needOrder)
                {
                    txtAuthCode.Text = string.Empty;
                    DevExpress.XtraEditors.XtraMessageBox.Show("您还未在唯品会服务市场订购易掌柜！"
                                                            + Environment.NewLine +
                                                            "请先订购易掌柜唯品会版本");

                    // Reads the order page address from configuration and opens it after the
                    // message.
                    string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");
                    CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                else
                {
                    txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(strResult))
                    {
                        // A response containing this sub-account permission text gets its own
                        // message and a help page from configuration, instead of the generic
                        // expired-code message.
                        if (!string.IsNullOrEmpty(strResult) && strResult.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(strResult + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！"
                                                            + Environment.NewLine +
                                                            "请重新获取授权码");
                    // Reopens the authorize page so the user can fetch a new code straight away.
                    string url2 = GetRedirectUrl();
                    CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url2);
                }
                return false;
            }
            else
            {
                // The box now shows the token. A later save therefore finds no "code=" and reuses
                // the token directly.
                txtAuthCode.Text = token;
                return succ;
            }
        }
        /// <summary>
        /// 使用授权码获取access token
        /// </summary>
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;


            // The app key and secret come from the shared cache and are sent as client_id and
            // client_secret.
            string WpmAppId = Service.Cache.VPHAppInfo.VPHAppKey;
            string WpmAppSerect = Service.Cache.VPHAppInfo.VPHAppSecret;

            string RedirectUrl = "http://auth.vendor.example/vip.aspx"; //{redirect_uri}

            string getTokenUrl = @"https://auth.vip.com/oauth2/token";

            getTokenUrl = CommonUtil.UrlUtil.AddParmToUrl(getTokenUrl, "client_id", WpmAppId);
            getTokenUrl = CommonUtil.UrlUtil.AddParmToUrl(getTokenUrl, "client_secret", WpmAppSerect);
            getTokenUrl = CommonUtil.UrlUtil.AddParmToUrl(getTokenUrl, "code", code);
            getTokenUrl = CommonUtil.UrlUtil.AddParmToUrl(getTokenUrl, "redirect_uri", RedirectUrl);
            getTokenUrl = CommonUtil.UrlUtil.AddParmToUrl(getTokenUrl, "grant_type", "authorization_code");
            // Adds the first local address whose text splits into four dot-separated parts, which
            // is the IPv4 form, as request_client_ip. If none matches, the parameter is left out.
            System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress ipAddress in ipHost.AddressList)
            {
                if (ipAddress.ToString().Split('.').Length == 4)
                {
                    getTokenUrl = CommonUtil.UrlUtil.AddParmToUrl(getTokenUrl, "request_client_ip", ipAddress.ToString());
                    break;
                }
            }

            int tryCount = 0;
            System.Net.HttpWebRequest request = null;
            System.Net.WebResponse response = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader sr = null;
            do
            {
                request = null;
                response = null;
                stream = null;
                sr = null;
                try
                {
                    string strResult = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {
                        // Turns the built URL into a form-encoded POST body by stripping the
                        // endpoint prefix and "?", leaving only the parameter string.
                        byte[] postData = Encoding.ASCII.GetBytes(getTokenUrl.Replace(@"https://auth.vip.com/oauth2/token?", ""));
                        request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("https://auth.vip.com/oauth2/token");
                        request.Method = "POST";
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = postData.Length;
                        using (System.IO.Stream outputStream = request.GetRequestStream())
                        {
                            outputStream.Write(postData, 0, postData.Length);
                        }
                        using (System.Net.WebResponse webResponse = request.GetResponse())
                        {
                            response = webResponse;
                            sr = new System.IO.StreamReader(webResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                            strResult = sr.ReadToEnd();
                        }
                        // Stops retrying on a non-empty reply without the busy text. Otherwise it
                        // waits one second, for at most three posts per pass.
                        if (!string.IsNullOrEmpty(strResult) && strResult.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(strResult))
                    {
                        // Each field is read only if present. Missing fields keep their empty or
                        // zero defaults, so callers detect failure through an empty token.
                        JObject jo_result = (JObject)JsonConvert.DeserializeObject(strResult);

                        JValue jv_token = (JValue)jo_result["access_token"];
                        if (jv_token != null)
                        {
                            token = CommonUtil.DataConvert.ToString(jv_token.Value);
                        }
                        JValue jv_userName = (JValue)jo_result["open_id"];
                        if (jv_userName != null)
                        {
                            userName = CommonUtil.DataConvert.ToString(jv_userName.Value);
                        }
                        JValue jv_expires_in = (JValue)jo_result["expires_in"];
                        if (jv_expires_in != null)
                        {
                            expires_in = CommonUtil.DataConvert.ToInt(jv_expires_in.Value);
                        }
                        JValue jv_refresh_token = (JValue)jo_result["refresh_token"];
                        if (jv_refresh_token != null)
                        {
                            refresh_token = CommonUtil.DataConvert.ToString(jv_refresh_token.Value);
                        }
                        JValue jv_re_expires_in = (JValue)jo_result["re_expires_in"];
                        if (jv_re_expires_in != null)
                        {
                            re_expires_in = CommonUtil.DataConvert.ToInt(jv_re_expires_in.Value);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Network and JSON errors are logged, not rethrown. The caller sees only the
                    // default out values.
                    Renrafen.CommonUtil.Log.WriteLog(ex);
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

                // The outer loop repeats only when no response was ever received in a pass. With
                // tryCount going 1, 2, 3 it continues, and on 4 it stops, so there are at most
                // four passes.
                if (response == null && ++tryCount <= 3)
                {
                    continue;
                }
                break;

            } while (true);
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string acount = this.txtAcount.Text.Trim();
            // Keeps the shop name following the account while typing, when the two differ by
            // exactly one trailing character, ignoring case. For example, shop "abc" and account
            // "abcd" gives shop "abcd", and account shortened to "ab" gives shop "ab".
            if (this.txtShopName.Text.Trim().Length > 0 &&
                (acount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length + 1 == acount.Length ||
                this.txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length == acount.Length + 1))
            {
                this.txtShopName.Text = acount;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //打开帮助
            string url = "http://www.product.example/Help.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/Reg.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/RegPsw.aspx";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            string url = "http://vop.vip.com/doccenter/viewdoc/34";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the same authorize address built for the browser button, for users who open
            // it in a browser by hand.
            string url = GetRedirectUrl();
            Clipboard.SetDataObject(url);
            DevExpress.XtraEditors.XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
    }
}
