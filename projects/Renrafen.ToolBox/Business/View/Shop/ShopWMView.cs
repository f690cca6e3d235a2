/*
 * Runs a modal dialog that adds or edits a shop's authorization settings. ShowViewForAddShop and
 * ShowViewForEditShop reset or fill the inputs, rebind ViewEntity to the controls and block in
 * ShowDialog. On Save, BaseCheck treats the pasted text either as a bare token or as callback text
 * containing "code=", which GetAcessToken exchanges for an access token by HTTP POST.
 * btnSave_Click then fills ViewEntity and passes it to Presenter.OnSave, and the presenter reports
 * back through OnSaveSuc or OnSaveFail. The return value of the ShowView methods depends on
 * whether OnSaveSuc set DialogResult.OK before the form closed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.ViewEntity;
using System.Net;
namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopWMView : DevExpress.XtraEditors.XtraForm, IShopWMView
    {
        /// <summary>
        /// Backing field for ViewEntity; null means the next read of ViewEntity creates a new
        /// entity bound to the controls.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        private bool _hasClickOrder = false;
        private string _txtAcount = string.Empty;
        public ShopWMView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        private string GetOrderUrl()
        {
            return "http://fuwu.weimob.com/product_241.html";
        }

    #region IShopBaseView 成员
        /// <summary>
        /// Called by the presenter after a successful save; the OK result is what makes
        /// ShowViewForAddShop and ShowViewForEditShop return true once ShowDialog unblocks.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Does nothing when the presenter passes null; otherwise it shows this form's current
        /// ViewEntity through ErrInfoShow and leaves the dialog open so the user can correct the
        /// input.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            Renrafen.ToolBox.Common.ErrInfoShow.ShowError(this.ViewEntity);            
        }

        /// <summary>
        /// ShowDialog blocks until the form closes. Closing with the Cancel button or the window
        /// frame leaves DialogResult at Cancel, so the method returns false.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtAuthCode.Text = "";

            this.txtShopName.Text = "";
            
            // Assigning null skips control binding, because RegisterCtlToShopViewEntity returns
            // early, and lets the getter build a fresh bound entity on its next read.
            this.ViewEntity = null;
            _hasClickOrder = false;
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
             // The account box is disabled in edit mode. The shop name is assigned after the
             // account, so any prefix sync that txtAcount_EditValueChanged makes to the shop name
             // is overwritten by the stored name.
             txtAcount.Enabled = false;
             txtAcount.Text = viewEntity.Acount;
             _txtAcount = viewEntity.Acount;
             txtAuthCode.Text = viewEntity.AuthCode;

             this.txtShopName.Text = viewEntity.ShopName;
            // Assigning through the property binds this entity's Acount, AuthCode and ShopName to
            // the three input controls.
            this.ViewEntity = viewEntity;
            _hasClickOrder = false;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    #endregion

        /// <summary>
        /// Must be set before the user clicks Save, because btnSave_Click calls Presenter.OnSave
        /// without a null check.
        /// </summary>
        public IShopWMPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 建议在操作ViewEntity前，调用这个方法绑定界面控件
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            // Property names are passed as string literals, so renaming a ShopViewEntity property
            // requires changing these strings too.
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }

        /// <summary>
        /// ShopViewEntity实体。
        /// 如果很关心属性赋值时的资源释放问题，请谨慎使用这个属性，而是newShopViewEntity。
        /// 这个属性发生的setting,其实是对已存在的旧ShopViewEntity的释放问题。
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazy creation means every read returns a bound entity, even right after
                // ShowViewForAddShop sets it to null.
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

        #region 界面事件
        /// <summary>
        /// Checks the account first, then lets BaseCheck validate or exchange the auth code and
        /// show its own message on failure. It then copies the results onto ViewEntity and hands
        /// that entity to the presenter.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userNick = string.Empty;
            string userName = string.Empty;
            int expires_in;
            int refreshToken_in;
            string refreshToken;
            bool needOrder;

            if (txtAcount.Text.Trim().Length <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入微盟公众号");
                return;
            }

            // Must be computed before BaseCheck runs, because on a successful exchange BaseCheck
            // replaces txtAuthCode.Text with the bare token and the "code=" marker disappears.
            bool inputAcCodeInLongType = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

            if (!BaseCheck(out token, out userNick, out userName, out expires_in, out refreshToken_in, out refreshToken, out needOrder))
            {
                return;
            }

            this.ViewEntity.ShopName = txtShopName.Text.Trim();
            this.ViewEntity.Acount = txtAcount.Text.Trim();
            this.ViewEntity.OrderState = 1;

            this.ViewEntity.OrderVer = "基础版";
            this.ViewEntity.OrderVerNum = 1;
            this.ViewEntity.StateInfo = "正常";

            // token holds the trimmed input for the bare-token form, or the access_token returned
            // by the exchange for the callback form.
            this.ViewEntity.AuthCode = token;

            this.ViewEntity.SysId = 28;
            // Only the exchanged form yields a user id, a refresh token and lifetimes. On a second
            // save of the same dialog the box holds a bare token, so this branch is skipped and
            // HasExpiryInfo becomes false.
            if (inputAcCodeInLongType)
            {
                this.ViewEntity.UserId = DataConvert.ToLong(userName);
                this.ViewEntity.Remark = refreshToken;

                // Each lifetime in seconds is added to ToolServer.Taobao.TaobaoTime; for example,
                // expires_in 7200 gives a moment two hours after that time.
                this.ViewEntity.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(expires_in));
                this.ViewEntity.W2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(refreshToken_in));
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }

            ShopViewEntity viewEntity = this.ViewEntity;
            
            this.Presenter.OnSave(viewEntity);
        }
        #endregion


        #region //微盟店铺界面事件
        /// <summary>
        /// Returns false after showing a message when the input is empty or the exchange yields no
        /// token. Input without "code=" is accepted as the token itself with no network call.
        /// Otherwise, for text such as "x?code=abc123&amp;state=s", the code "abc123" is extracted
        /// and exchanged.
        /// </summary>
        private bool BaseCheck(out string token,out string userNick,out string userName, out int expires_in, out int refreshToken_in, out string refreshToken, out bool needOrder)
        {
            bool ret = true;
            token = string.Empty;
            userNick = string.Empty;
            userName = string.Empty;
            expires_in = 0;
            refreshToken_in = 0;
            refreshToken = string.Empty;
            needOrder = false;

            string inputCode = txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(inputCode))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            // 是否输入了长借口类型的授权码，是否为购买此产品的用户
            string userId = string.Empty;
            if (inputCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)// 不是长类型授权码：
            {
                token = inputCode;
                return ret;
            }
            else
            {
                int idx = inputCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                // 5 is the length of "code=". If no "&" follows, the whole remainder is the code;
                // an "&" immediately after "code=" (tidx 0) also keeps the whole remainder.
                userId = inputCode.Substring(idx + 5);// code=权限验证码&
                int tidx = userId.IndexOf("&");
                if (tidx > 0)
                {
                    userId = userId.Substring(0, tidx);
                }

                string userMale = string.Empty;
                string userFemale = string.Empty;
                string userInfo = string.Empty;
                // The state value is cut out the same way, where 6 is the length of "state=".
                idx = inputCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                if (idx >= 0)
                {
                    userInfo = inputCode.Substring(idx + 6);// state=空&
                    tidx = userInfo.IndexOf("&");
                    if (tidx > 0)
                    {
                        userInfo = userInfo.Substring(0, tidx);
                    }
                }
                // 获取授权码TOKEN
                string errMsg = string.Empty;
                GetAcessToken(userId, out userName, out token, out needOrder, out errMsg, out expires_in, out refreshToken_in, out refreshToken);

                // An empty token means the exchange failed. The auth box is cleared so a stale
                // code is not resubmitted, a message is shown, a browser page is opened and false
                // is returned.
                if (string.IsNullOrEmpty(token))
                {
                    if (needOrder)
                    {
                        txtAuthCode.Text = string.Empty;
                        DevExpress.XtraEditors.XtraMessageBox.Show("您还未在微盟服务市场订购易掌柜！" + Environment.NewLine + "请先订购易掌柜微盟版本");
                        string surl = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(surl);
                    }
                    else
                    {
                        txtAuthCode.Text = string.Empty;
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            if (!string.IsNullOrEmpty(errMsg))
                            {
                                if (errMsg.IndexOf("请联系主账号添加权限") >= 0)
                                {
                                    DevExpress.XtraEditors.XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                    string aurl = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(aurl);
                                    return false;
                                }
                            }
                        }
                        // The fallback failure path opens the authorization page from
                        // GetRedirectUrl so the user can obtain a new code.
                        DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                        string rurl = this.GetRedirectUrl();
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(rurl);
                    }
                   
                    return false;
                }
                else
                {
                    // Replacing the callback text with the token means a later Save goes through
                    // the bare-token path and does not exchange the same code again.
                    this.txtAuthCode.Text = token;
                }
            }

            return ret;
        }


        /// <summary>
        /// Every out value starts empty or zero and stays so for any field that the response lacks,
        /// or when every attempt fails.
        /// </summary>
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder,out string errMsg, out int expires_in, out int refreshToken_in, out string refresh_token)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            expires_in = 0;
            refreshToken_in = 0;
            refresh_token = string.Empty;

            //请求参数	说明	类型	必填
            //client_id	应用的client_id	String	是
            //client_secret	应用的client_secret	String	是
            //grant_type	常量值：authorization_code	String	是
            //code	此前获取到的authorization_code	String	是
            //redirect_uri	同一媒体运营者在微盟注册时填写的URL回调地址	String	否
            string appKey = WMAppInfo.WMAppKey;
            string appScret = WMAppInfo.WMAppSecret;
            string redirect_uri = WMAppInfo.CallbackUrl;
            string uri = WMAppInfo.TokenUrl;
            // The parameters are appended to TokenUrl, and the endpoint prefix is stripped below
            // so that the query part becomes the POST body. If TokenUrl does not start with
            // exactly that prefix, the whole URL ends up in the body.
            uri = UrlUtil.AddParmToUrl(uri, "client_id", appKey);
            uri = UrlUtil.AddParmToUrl(uri, "client_secret", appScret);
            uri = UrlUtil.AddParmToUrl(uri, "code", code);
            uri = UrlUtil.AddParmToUrl(uri, "redirect_uri", redirect_uri);
            uri = UrlUtil.AddParmToUrl(uri, "grant_type", "authorization_code");

            // There are two retry levels. The inner loop sends up to three POSTs one second apart
            // while the reply is empty or contains the busy marker. The outer loop repeats the
            // whole attempt while no response object was obtained, which happens when an exception
            // is thrown before GetResponse returns; tryNum going 1, 2, 3 gives at most four
            // passes.
            int tryNum = 0;
            HttpWebRequest req = null;
            WebResponse wr = null;
            Stream httpStream = null;
            StreamReader sr = null;

            do
            {
                req = null;
                wr = null;
                httpStream = null;
                sr = null;

                try
                {
                    string responseString = string.Empty;
                    #region 重试3次获取授权信息
                    for (int i = 1; i <=3; i++)
                    {
                        // ASCII encoding turns any non-ASCII character into '?', so the parameter
                        // values must already be ASCII or URL-encoded.
                        byte[] byteArray = Encoding.ASCII.GetBytes(uri.Replace("https://dopen.weimob.com/fuwu/b/oauth2/token?",""));
                        req = (HttpWebRequest)HttpWebRequest.Create("https://dopen.weimob.com/fuwu/b/oauth2/token?");
                        req.Method = "POST";
                        req.ContentType = "application/x-www-form-urlencoded";
                        req.ContentLength = byteArray.Length;

                        using (Stream stream = req.GetRequestStream())
                        {
                            stream.Write(byteArray, 0, byteArray.Length);
                        }

                        using (WebResponse response = req.GetResponse())
                        {
                            // wr keeps its reference after the using block disposes the response.
                            // It serves only as the outer loop's signal that a response arrived.
                            wr = response;
                            sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            responseString = sr.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(responseString) && responseString.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    #endregion

                    // The reply is parsed as a JSON object. A reply that is not an object makes
                    // the cast throw, and the catch below logs it. Missing keys leave their
                    // outputs at the defaults.
                    string jnumber = responseString;
                    if (!string.IsNullOrEmpty(jnumber))
                    {
                        Newtonsoft.Json.Linq.JObject ojson =
                        (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(jnumber);
                        #region 读取json数据
                        Newtonsoft.Json.Linq.JValue ojval = (Newtonsoft.Json.Linq.JValue)ojson["access_token"];
                        if (ojval != null)
                        {
                            token = DataConvert.ToString(ojval.Value);
                        }
                        ojval = (Newtonsoft.Json.Linq.JValue)ojson["public_account_id"];
                        if (ojval != null)
                        {
                            userName = DataConvert.ToString(ojval.Value);
                        }

                        ojval = (Newtonsoft.Json.Linq.JValue)ojson["refresh_token_expires_in"];
                        if (ojval != null)
                        {
                            refreshToken_in = DataConvert.ToInt(ojval.Value);
                        }

                        ojval = (Newtonsoft.Json.Linq.JValue)ojson["expires_in"];
                        if (ojval != null)
                        {
                            expires_in = DataConvert.ToInt(ojval.Value);
                        }

                        ojval = (Newtonsoft.Json.Linq.JValue)ojson["refresh_token"];
                        if (ojval != null)
                        {
                            refresh_token = DataConvert.ToString(ojval.Value);
                        }
                        #endregion
                    }
                }
                catch (Exception err)
                {
                    // Exceptions are logged and swallowed, so the caller only sees an empty token
                    // and takes its failure path.
                    Renrafen.CommonUtil.Log.WriteLog(err);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }

                    if (httpStream != null)
                    {
                        httpStream.Close();
                        httpStream.Dispose();
                    }

                    if (wr != null)
                    {
                        wr.Close();
                    }
                }

            } while (wr == null && (++tryNum) <= 3);
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog report Cancel, so the calling
        /// ShowView method returns false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url2 = GetOrderUrl();
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url2);
            
            // Records that the order page was opened; ShowViewForAddShop and ShowViewForEditShop
            // reset this flag each time the dialog is shown.
            _hasClickOrder = true;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = string.Empty;
          
            url = GetRedirectUrl();
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 获取跳转到微盟授权页面的Url
        /// </summary>
        /// <returns></returns>
        public string GetRedirectUrl()
        {
            // The app key and callback URL are concatenated into the query string as they are,
            // without URL encoding.
            string redirect_uri = WMAppInfo.CallbackUrl;

            string url = "https://dopen.weimob.com/fuwu/b/oauth2/authorize?enter=wm&view=pc&response_type=code&scope=default&client_id=" +
              WMAppInfo.WMAppKey + "&redirect_uri=" + redirect_uri;
          
            return url;
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Clearing the box first means an empty or unreadable clipboard leaves it empty.
            // Clipboard access can throw when the clipboard is in use; that is swallowed and
            // treated as no data.
            txtAuthCode.Text = "";
            string clip = null;
            try
            {
                clip = System.Windows.Forms.Clipboard.GetText();
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(clip))
            {
                txtAuthCode.Text = clip;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }
        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url= Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Ixvonex", "HowToGetIxvonexAuthCode");
            // Falls back to a fixed help page when the config entry is missing or empty.
            if(string.IsNullOrEmpty(url))
            {
                url="http://www.helpdesk.example/help/3961.html";
            }
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        //已经根据需求 将网店名称的赋值 改为 在 微盟公众号 的输入值上加 “微盟_”前缀
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            // 当用户输入文本为全角时，将其转换为半角并修改显示
            string value = ToDBC(txtAcount.Text);
            // Writing Text back raises this handler once more. On that pass the value equals the
            // text, so the recursion stops.
            if (value != txtAcount.Text)
            {
                txtAcount.Text = value;
            }
            //----------使txtShopName显示的值随txtAcount显示的值同步变化------------------
            //如果网店名称中去掉"微盟_"前缀后为空,或与公众号相同,则同步变更
            string shopname = txtShopName.Text.Trim();
            // After the prefix is stripped, the shop name follows the account only when the rest
            // is empty or differs from the account by one character added or removed at the end.
            // For example, shop "微盟_abc" with the account going from "abc" to "abcd" becomes
            // "微盟_abcd", while a shop renamed to "Main" is left alone.
            string acc = "微盟_";
            if (shopname.Length >= acc.Length && shopname.IndexOf(acc, StringComparison.OrdinalIgnoreCase) == 0)
            {
                shopname = shopname.Substring(acc.Length);
            }
            if ((shopname.Length <= 0 ||
                (value.IndexOf(shopname, StringComparison.OrdinalIgnoreCase) == 0 && shopname.Length + 1 == value.Length)
                || (shopname.IndexOf(value, StringComparison.OrdinalIgnoreCase) == 0 && shopname.Length == value.Length + 1)))
            {
                txtShopName.Text = acc + value;
            }
        }

        private string ToDBC(string input)
        {
            // Works on a char array so each character is replaced in place; the result has the
            // same length as the input.
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is U+3000, the ideographic space, which is mapped to the ASCII space 32.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Characters 65281–65374 (U+FF01–U+FF5E, full-width ASCII) are shifted down by
                // 65248; for example, full-width 'Ａ' 65313 becomes 65 'A'.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string getRedirectUrl = GetRedirectUrl();

            // Copies the same authorization URL that the Get button opens, so the user can paste
            // it into a browser by hand.
            Clipboard.SetDataObject(getRedirectUrl);
            DevExpress.XtraEditors.XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
        #endregion
    }
}
