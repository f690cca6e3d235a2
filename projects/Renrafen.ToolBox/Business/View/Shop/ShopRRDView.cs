/*
 * Runs a modal dialog for adding or editing one shop account. ShowViewForAddShop clears the inputs
 * and ShowViewForEditShop fills them; both bind a ShopViewEntity through the ViewEntity property
 * and block in ShowDialog until the form closes. Buttons open web pages in the default browser so
 * the user can get an authorization code, paste it from the clipboard and press save. Saving runs
 * BaseCheck. If the text holds a "code=" parameter, GetAcessToken trades that code for an access
 * token over a form POST; otherwise the text itself is taken as the token. The filled entity then
 * goes to Presenter.OnSave. OnSaveSuc sets DialogResult.OK and closes the form, which is what
 * makes the Show methods return true.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using System.Net;
using Newtonsoft.Json;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopRRDView : XtraForm, IShopRRDView
    {
        /// <summary>
        /// Backing field for ViewEntity. It stays null until the getter creates an entity or a Show
        /// method assigns one.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        public ShopRRDView()
        {
            InitializeComponent();
            // Replaces the form icon with the shared toolbox icon after the designer setup has
            // run.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 保存成功时调用的函数
        /// </summary>
        public void OnSaveSuc()
        {
            // DialogResult must be set before Close. The Show methods, blocked in ShowDialog, read
            // it afterwards to decide whether to return true.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 保存失败时调用的函数
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null entity means there is nothing to report, so no message is shown.
            if (viewEntity == null)
                return;
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// 显示用于添加店铺的界面
        /// </summary>
        /// <returns>成功返回true,失败返回false</returns>
        public bool ShowViewForAddShop()
        {
            // In add mode the account can be edited, and every input is cleared so values from an
            // earlier use of the same form instance do not carry over.
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";

            // Assigning null drops the previous binding. The getter later creates and binds a
            // fresh entity on first use, for example in btnSave_Click.
            this.ViewEntity = null;

            // A new shop has no stored code, so the expiry warning stays hidden.
            this.lblAuthcodeInfo.Visible = false;

            // ShowDialog blocks until the form closes. OnSaveSuc sets OK; Cancel or closing the
            // window leaves Cancel, so those paths return false.
            ShowDialog();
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
        /// 用于重新编辑店铺的界面
        /// </summary>
        /// <param name="viewEntity">数据部分，用于绑定界面</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // In edit mode the account cannot be changed. The other fields are loaded straight
            // from the entity's properties, so the argument must not be null.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;

            // Assigning through the property binds the account, shop name and auth-code controls
            // to this same entity object.
            this.ViewEntity = viewEntity;

            // An empty stored code shows the red label asking for a new code; any non-empty code
            // hides it.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }

            ShowDialog();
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
        /// 界面的Presenter
        /// </summary>
        public IShopRRDPresenter Presenter
        {
            // The caller must set this before Save is pressed, because btnSave_Click calls OnSave
            // on it directly.
            get;
            set;
        }

        /// <summary>
        /// 把界面元素和数据部分关联起来
        /// </summary>
        /// <param name="viewEntity">数据部分，用于绑定界面</param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // Null occurs when ShowViewForAddShop clears the entity; the getter binds a new one
            // later.
            if (viewEntity == null)
                return;
            // Pairs each named entity property with its input control. Only these three are
            // paired, so btnSave_Click copies the platform user name and password by hand.
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
        }

        /// <summary>
        /// 界面绑定的数据
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazily creates and binds an entity, so callers of the getter never receive null.
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                // Every assignment re-registers the controls with the new entity; a null value is
                // skipped inside the registration.
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// 订购
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            string urlOrder = @"http://www.shop-tools.example/services/Service.aspx?id=59";

            UrlUtil.OpenUrlUseDefaultBrowser(urlOrder);
        }

        /// <summary>
        /// Builds the authorization page address the user visits to obtain a code. The same
        /// redirect address is sent again as redirect_uri in GetAcessToken.
        /// </summary>
        public string GetRedirectUrl()
        {
            string url = @"http://auth.shop-tools.example/rrd.aspx";
            string strAuthUrl = @"https://apis.wxrrd.com/authorize?response_type=code&appid=YOUR_APP_ID&redirect_uri=" + url;

            return strAuthUrl;
        }

        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Opens the authorization page directly; linkLabel1_LinkClicked_1 copies the same
            // address to the clipboard instead.
            string url = GetRedirectUrl();
            
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 粘贴授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so an empty or failed clipboard read leaves it empty
            // rather than showing a stale code.
            this.txtAuthCode.Text = "";
            string strt = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard. The exception is swallowed, strt stays null, and the prompt below is
                // shown.
                strt = Clipboard.GetText();
            }
            catch
            {
            }
            // Null and empty both lead to the prompt; any other text, including whitespace, is
            // pasted as it is.
            if (!string.IsNullOrEmpty(strt))
            {
                this.txtAuthCode.Text = strt;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        /// <summary>
        ///保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Placeholders for BaseCheck's out values, which it overwrites on every path.
            string token = string.Empty;
            string userName = string.Empty;

            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string str_r = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;

            // The account is required first, before any token exchange is attempted.
            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入人人店网店帐号");
                return;
            }

            //新增的才有
            bool hasExpiry = this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

            //基础检查
            bool baseCheckReuslt = BaseCheck(out token, out userName, out needOrder, out expires_in, out str_r, out re_expires_in);
            // On failure BaseCheck has already shown its own message, so Save just stops.
            if (baseCheckReuslt == false)
                return;


            // For edit this is the entity passed to ShowViewForEditShop, which is therefore
            // updated in place; for add it is a fresh entity from the getter.
            ShopViewEntity newShop = this.ViewEntity;

            newShop.ShopName = this.txtShopName.Text.Trim();
            newShop.Acount = this.txtAcount.Text.Trim();
            // The token is the pasted text when it had no "code=", otherwise the access token
            // fetched during BaseCheck.
            newShop.AuthCode = token;
            newShop.SysId = 42;
            // The platform credentials are stored untrimmed, unlike the shop name and account.
            newShop.SsUserName = this.txt_renrafenUserName.Text;
            newShop.SsPwd = this.txt_renrafenPwd.Text;

            // hasExpiry was measured on the text before BaseCheck replaced it. Only a "code="
            // exchange yields expiry data; here Remark receives the refresh token and
            // R2_expires_in receives the computed expiry time.
            if (hasExpiry)
            {
                newShop.Remark = str_r;
                newShop.R2_expires_in = expires_in;
                newShop.HasExpiryInfo = true;
            }
            else
            {
                // A token pasted directly carries no expiry information.
                newShop.HasExpiryInfo = false;
            }


            // The presenter persists the entity; on success OnSaveSuc closes the dialog with OK.
            this.Presenter.OnSave(newShop);
        }
        private bool BaseCheck(out string token, out string userName, out  bool needOrder, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
        {
            // Returns true with token filled, or false after showing a message. Every out value is
            // assigned first, because C# requires it on every return path.
            bool succ = true;

            token = string.Empty;
            userName = string.Empty;

            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;

            string str_authCode = this.txtAuthCode.Text.Trim();

            if (string.IsNullOrEmpty(str_authCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            string code = string.Empty;
            // Text without "code=" is taken as a ready token and returned without any network
            // call.
            if (str_authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = str_authCode;
                return succ;
            }

            // Example: in "...?code=ab12&state=xyz", the position of "code=" plus 5 gives
            // "ab12&state=xyz", and cutting at "&" leaves "ab12". The match ignores case.
            int index = str_authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            code = str_authCode.Substring(index + 5);

            int index1 = code.IndexOf("&");
            if (index1 > 0)
            {
                code = code.Substring(0, index1);
            }

            DateTime expires_inJson = DateTime.MinValue;
            string sdf_Remark = string.Empty;
            string str_notify_url = string.Empty;
            string str_jsonResult = string.Empty;

            // The state value is cut out the same way, ending at the next "&".
            index = str_authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                str_jsonResult = str_authCode.Substring(index + 6);

                index1 = str_jsonResult.IndexOf("&");
                if (index1 > 0)
                {
                    str_jsonResult = str_jsonResult.Substring(0, index1);
                }
            }

            string errMsg = string.Empty;

            // An empty token after the exchange means it failed; needOrder and errMsg tell the
            // failure cases apart.
            this.GetAcessToken(code, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in);
            if (string.IsNullOrEmpty(token))
            {
                // needOrder is set when the response carries an errCode; that case is reported as
                // a wrong code.
                if (needOrder)
                {
                    this.txtAuthCode.Text = string.Empty;
                    XtraMessageBox.Show("授权码错误");

                    return false;
                }
                else
                {
                    // The box is cleared on both failure branches, so the rejected code cannot
                    // simply be saved again.
                    this.txtAuthCode.Text = string.Empty;

                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        // A permission message for a sub-account opens a help page read from
                        // application configuration instead of the authorization page.
                        if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            string appHelpUrl = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            UrlUtil.OpenUrlUseDefaultBrowser(appHelpUrl);
                            return false;
                        }
                    }

                    // Any other failure is treated as an invalid or expired code, and the
                    // authorization page is reopened to fetch a new one.
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");


                    string stt_url = GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(stt_url);

                    return false;
                }
            }
            // Writing the token back means a second Save takes the no "code=" path and reuses the
            // token without another exchange.
            txtAuthCode.Text = token;
            return succ;
        }

        /// <summary>
        /// Fills every out value from the token response. On any failure the defaults stay: an
        /// empty token and MinValue times.
        /// </summary>
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;

            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;

            int tryNum = 0;

            string client_id = "YOUR_APP_ID";
            string secret = "YOUR_APP_SECRET";
            string redirect_uri = @"http://auth.shop-tools.example/rrd.aspx";
            string url = @"https://apis.wxrrd.com/token";



            // The parameters are appended as a query string only so the query part can be reused
            // as the form body below.
            url = UrlUtil.AddParmToUrl(url, "appid", client_id);
            url = UrlUtil.AddParmToUrl(url, "secret", secret);

            url = UrlUtil.AddParmToUrl(url, "code", code);
            url = UrlUtil.AddParmToUrl(url, "redirect_uri", redirect_uri);
            url = UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");

            HttpWebRequest myReq = null;
            WebResponse myResp = null;
            Stream rstream = null;
            StreamReader responseStream = null;

            // The outer loop repeats the whole exchange only while no response object was
            // obtained. tryNum climbs 1, 2, 3 and then stops at 4, so there are at most four
            // passes.
            do
            {
                // Reset on each pass, so the loop condition reflects only the current attempt.
                myReq = null;
                myResp = null;
                rstream = null;
                responseStream = null;

                try
                {
                    // After the inner loop this holds the last reply. The inner loop posts up to
                    // three times, waiting one second after an empty or busy reply.
                    String sesult = string.Empty;

                    //这里再重复访问3次(前面的访问报错退出了,不一定是因为认证码错误，也可能是接口出错了。所以这里访问3次)
                    for (int i = 1; i <= 3; i++)
                    {
                        //post
                        byte[] data = UTF8Encoding.ASCII.GetBytes(url.Replace(@"https://apis.wxrrd.com/token?", ""));

                        // Each post sends only the appended parameters as an x-www-form-urlencoded
                        // body; the Replace strips the base address and "?".
                        myReq = (HttpWebRequest)WebRequest.Create(@"https://apis.wxrrd.com/token");

                        myReq.Method = "POST";
                        myReq.ContentType = "application/x-www-form-urlencoded";
                        // ContentLength must be set before GetRequestStream. It equals the ASCII
                        // byte count, and ASCII encodes one byte per character.
                        myReq.ContentLength = data.Length;
                        using (Stream newStream = myReq.GetRequestStream())
                        {
                            newStream.Write(data, 0, data.Length);
                        }

                        using (WebResponse rsp = myReq.GetResponse())
                        {
                            // Recording the response makes myResp non-null, which ends the outer
                            // loop even though the using block disposes the response.
                            myResp = rsp;

                            responseStream = new StreamReader(rsp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            sesult = responseStream.ReadToEnd();
                        }




                        //如果是''系统繁忙,请稍等'，就重试
                        if (!string.IsNullOrEmpty(sesult) && sesult.IndexOf("请稍等系统繁忙") < 0)
                        {
                            //不是''系统繁忙,请稍等',就停止，不再重复了
                            break;
                        }
                        else
                        {
                            //等待1秒再试
                            System.Threading.Thread.Sleep(1000);
                        }
                    }


                    if (!string.IsNullOrEmpty(sesult))
                    {

                        // The cast expects a JSON object. A parse error or non-object reply
                        // throws, is logged below, and leaves the out values at their defaults.
                        JObject jo = (JObject)JsonConvert.DeserializeObject(sesult);


                        JValue jValue_needOrder = (JValue)jo["errCode"];
                        // Any non-empty errCode sets needOrder and breaks out of the outer loop
                        // with the token still empty.
                        if (jValue_needOrder != null && !string.IsNullOrEmpty(DataConvert.ToString(jValue_needOrder.Value)))
                        {
                            needOrder = true;
                            break;
                        }

                        JValue jValue_token = (JValue)jo["access_token"];
                        if (jValue_token != null)
                        {
                            token = DataConvert.ToString(jValue_token.Value);
                        }


                        JValue jValue_expires_in = (JValue)jo["expiresd"];
                        if (jValue_expires_in != null)
                        {
                            // "expiresd" is read as seconds from now and turned into a local
                            // absolute time; for example 7200 read at 10:00 gives 12:00. If it is
                            // missing, the value stays MinValue.
                            expires_in = System.DateTime.Now.AddSeconds(DataConvert.ToDouble(jValue_expires_in.Value));
                        }

                        JValue jValue_refresh_token = (JValue)jo["refresh_token"];
                        if (jValue_refresh_token != null)
                        {
                            refresh_token = DataConvert.ToString(jValue_refresh_token.Value);
                        }

                    }
                }//end try
                catch (Exception ex0)
                {
                    // Network and parse failures are logged and swallowed; the caller sees only an
                    // empty token.
                    Log.WriteLog(ex0);
                }
                finally
                {
                    // Runs after success or an exception, so the reader and response are closed
                    // before the next pass.
                    if (responseStream != null)
                    {
                        responseStream.Close();
                        responseStream.Dispose();
                    }
                    if (rstream != null)
                    {
                        rstream.Close();
                        rstream.Dispose();
                    }
                    if (myResp != null)
                    {
                        myResp.Close();
                    }
                }
            } while (myResp == null && ++tryNum <= 3);
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so the Show methods return false.
            Close();
        }

        /// <summary>
        /// 解决网店名称与帐号重复的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the shop name following the account while the name is empty or differs from it
            // by one trailing character. Example: account "shop" with name "sho" sets the name to
            // "shop"; backspacing to account "sho" with name "shop" sets it back to "sho". An
            // unrelated name such as "My Store" is left alone.
            string newAccount = this.txtAcount.Text.Trim();
            if (this.txtShopName.Text.Trim().Length <= 0
                || (
                    (newAccount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length + 1 == newAccount.Length)
                    || (this.txtShopName.Text.Trim().IndexOf(newAccount, StringComparison.OrdinalIgnoreCase) == 0 && this.txtShopName.Text.Trim().Length == newAccount.Length + 1)
                    )
                )
            {
                this.txtShopName.Text = newAccount;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.shop-tools.example/Help.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.shop-tools.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.shop-tools.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string  url= "http://www.shop-tools.example/services/Service.aspx?id=37";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Appending seven zeros turns seconds into 100-nanosecond ticks; for example "60" becomes
        /// 600000000 ticks, which adds 60 seconds to the local epoch. Non-digit input makes
        /// long.Parse throw.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the authorization page address so the user can open it in a browser of their
            // choice.
            string url = this.GetRedirectUrl();
            Clipboard.SetDataObject(url);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
    }
}
