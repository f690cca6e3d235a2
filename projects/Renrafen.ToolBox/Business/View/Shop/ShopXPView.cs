/*
 * A modal dialog that adds or edits a shop's Shopee configuration for the presenter behind
 * IShopXPView. ShowViewForAddShop or ShowViewForEditShop resets or fills the controls, loads the
 * site list and blocks in ShowDialog. btnSave_Click turns the pasted authorization text into a
 * filled ShopViewEntity and passes it to Presenter.OnSave. The text may be an ADDACCABB-prefixed
 * JSON block, an ABBACCADD-prefixed Base16 string, a URL carrying userToken= and code= that is
 * exchanged over HTTP for tokens, or a URL carrying shop_id. The ViewEntity property binds the
 * entity to the text boxes, and OnSaveSuc or OnSaveFail closes the dialog or reports the error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ShopeeSDK;
using Renrafen.ToolBox.Tool;
namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 虾皮相关
    /// </summary>
    internal class ShopXPView : DevExpress.XtraEditors.XtraForm, IShopXPView
    {
        /// <summary>
        /// 虾皮
        /// </summary>
        public ShopXPView()
        {
            // InitializeComponent has to run first, because it creates every control that the
            // other members touch.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        public bool Turn { get; set; }
        #region IShopXPView 成员

        /// <summary>
        /// 保存成功执行结束方法
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting DialogResult before Close makes the blocked ShowDialog in ShowViewForAddShop
            // or ShowViewForEditShop return OK, so those methods report true.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 保存失败提示用户所遇错误
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null entity means there is nothing to report. Otherwise the collected error text
            // is shown once and then cleared, so a later save attempt starts with no stale errors.
            if (viewEntity == null) { return; }
            object invalidPropertyValues;
            string tipMsg = viewEntity.GetError(out invalidPropertyValues);
            DevExpress.XtraEditors.XtraMessageBox.Show(tipMsg);
            viewEntity.ClearError();
            //如果授权码保存出现意外情况，重新提供授权码的链接给用户
            if (tipMsg.IndexOf("错误") >= 0)
            {
                string redirectUrl = GetRedirectUrl();
                UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
            }
        }

        /// <summary>
        /// 展现给用户的界面,此界面为新增店铺界面
        /// </summary>
        /// <returns>true:表示成功保存 false:表示取消保存</returns>
        public bool ShowViewForAddShop()
        {
            // Every field is reset because the same form instance can be shown again, and text
            // from an earlier use would otherwise reappear.
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtShopName.Text = "";
            txtAuthCode.Text = "";
            InitSite();
            // Setting the entity to null makes the ViewEntity getter build a fresh, control-bound
            // ShopViewEntity the first time btnSave_Click touches it.
            ViewEntity = null;
            // ShowDialog blocks until the form closes. Only OnSaveSuc sets OK, and Cancel or the
            // close box leaves a non-OK result, so the method returns false.
            base.ShowDialog();

            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 展现给用户的界面,此界面为编辑店铺界面
        /// </summary>
        /// <param name="viewEntity">进入修改界面时，默认展现该店铺所有的相关资料</param>
        /// <returns>true:表示成功保存 false:表示取消保存</returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // The site list has to be loaded before SelectedValue is assigned below, otherwise
            // there would be no item to match.
            InitSite();
            Turn = false;
            this.GetNewAuthCode = true;
            txtAcount.Enabled = true;
            txtAcount.Text = viewEntity.Acount;
            // An empty Remark falls back to the "0" placeholder that InitSite loads first,
            // so the combo box keeps its default item.
            cmbSite.SelectedValue = viewEntity.Remark == "" ? "0" : viewEntity.Remark;
            txtShopName.Text = viewEntity.ShopName;
            // A stored AppKey that contains the "aliyungf_tc=" marker is not shown. The field is
            // left empty, so the user has to supply a new code before saving.
            if (viewEntity.AppKey.IndexOf("aliyungf_tc=") >= 0)
            {
                txtAuthCode.Text = "";
            }
            else
            {
                txtAuthCode.Text = viewEntity.AppKey; //授权码
            }
            // Assigning through the property binds the controls to the caller's own entity, so a
            // save writes into that object and not into a copy.
            ViewEntity = viewEntity;
            base.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 持有管理数据的Presenter，使View能获取数据同事能将内部数据更新到DataModel
        /// </summary>
        public IShopXPPresenter Presenter { get; set; }

        #endregion
        /// <summary>
        /// Builds the site list with the "0" placeholder first and one entry per site code.
        /// btnSave_Click rejects a selection whose Value is "0". Each call binds a new list, which
        /// also resets the current selection.
        /// </summary>
        private void InitSite()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Value = "0";
            bean.Name = "请选择";
            list.Add(bean);

            list.Add(new Bean { Value = "TW", Name = "台湾" });
            list.Add(new Bean { Value = "MY", Name = "马来西亚" });
            list.Add(new Bean { Value = "SG", Name = "新加坡" });
            list.Add(new Bean { Value = "PH", Name = "菲律宾" });
            list.Add(new Bean { Value = "ID", Name = "印尼" });
            list.Add(new Bean { Value = "TH", Name = "泰国" });
            list.Add(new Bean { Value = "VN", Name = "越南" });

            this.cmbSite.DataSource = list;
            this.cmbSite.DisplayMember = "Name";
            this.cmbSite.ValueMember = "Value";
        }

        //注册 
        private void btn_regist_Click(object sender, EventArgs e)
        {
            // Opens the registration page in the default browser. The next three handlers do the
            // same for their own pages.
            string url = "http://www.shopcloud.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        //找回密码 
        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.shopcloud.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = @"http://www.shopcloud.example/services/Service.aspx?id=112";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Opens the partner authorization page. The user copies the code shown after the
            // redirect and pastes it in with btnPaste.
            string url = GetRedirectUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = @"http://www.shopcloud.example/help/5309.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Puts the same authorization URL on the clipboard instead of opening it, and tells
            // the user to paste it into a browser.
            string url = GetRedirectUrl();
            Clipboard.SetDataObject(url);
            DevExpress.XtraEditors.XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The field is cleared first, so it stays empty when the clipboard has no text.
            txtAuthCode.Text = "";
            string date = null;
            try
            {
                // Any exception from reading the clipboard is swallowed, and the clipboard is then
                // treated as empty, which shows the hint message below.
                date = Clipboard.GetText();
            }
            catch 
            {
            }
            if (!string.IsNullOrEmpty(date))
            {
                txtAuthCode.Text = date;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        public string GetRedirectUrl()
        {
            // A fixed authorization URL whose redirect parameter points to the auth page.
            // OnSaveFail, btnGetAuthCode_Click, linkLabel1_LinkClicked and BaseCheck all use it.
            string url = @"https://partner.shopeemobile.com/api/v1/shop/auth_partner?id=<PARTNER_ID>&token=<PARTNER_TOKEN>&redirect=http://auth.shopcloud.example/Shopee.aspx";
            return url;
        }

        /// <summary>
        /// 过滤掉RGM和指定的授权店铺
        /// </summary>
        /// <returns></returns>
        private IList<Sys_shop> GetPDDShopList()
        {
            // Walks the list backwards, so removing an item never shifts an index the loop has yet
            // to visit. It drops entries that match the Authcode string or Sysid 26.
            IList<Sys_shop> ShopList = ToolServer.ShopData.GetShops();
            for (int i = ShopList.Count - 1; i > -1; i--)
            {
                if (ShopList[i].Authcode == "RENRAFEN" || ShopList[i].Sysid == 26) //RGM          
                {
                    ShopList.Remove(ShopList[i]);
                }
            }

            return ShopList;
        }

        /// <summary>
        /// 获取access token
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private void GetAcessToken(string code, out string userName, out string token, out  bool needOrder, out string errMsg, out DateTime expires_in,
            out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            // Every out value gets its empty or DateTime.MinValue default first, so after any
            // failure the caller sees an empty token and can treat the exchange as failed.
            userId = string.Empty;
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            string partner_id = "<CLIENT_ID>";//partner_id
            string secret_key = "<CLIENT_SECRET>";//密钥
            string url = @"https://open-api.pinduoduo.com/oauth/token";
            // The request body is a JSON object built by string concatenation, with the code
            // inserted as it is and grant_type set to authorization_code.
            string parameters = "{\"client_id\": \"" + partner_id + "\",\"code\": \"" + code + "\",\"grant_type\": \"authorization_code\",\"client_secret\": \"" + secret_key + "\"}";
            int count = 0;
            System.Net.HttpWebRequest request = null;
            System.Net.WebResponse response = null;
            System.IO.Stream requestStream = null;
            System.IO.StreamReader responseReader = null;
            // The outer loop repeats only while response is still null, which means an exception
            // came before any reply arrived. With count going 1, 2, 3 and then failing at 4, that
            // is at most four passes.
            do
            {
                request = null;
                response = null;
                requestStream = null;
                responseReader = null;
                try
                {
                    string ReceiveMsg = string.Empty;
                    // Up to three requests per pass. The loop stops early once the reply is
                    // non-empty and lacks the busy marker, and it sleeps 100 ms between attempts.
                    for (int k = 1; k <= 3; k++)
                    {
                        request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                        request.Method = "POST";
                        request.ContentType = "application/json";
                        byte[] postData = System.Text.Encoding.UTF8.GetBytes(parameters);
                        System.IO.Stream reqStream = request.GetRequestStream();
                        reqStream.Write(postData, 0, postData.Length);
                        reqStream.Close();
                        reqStream.Dispose();
                        // The using block disposes the response, but the variable keeps its
                        // reference. A non-null response therefore ends the outer loop even when
                        // the body could not be parsed.
                        using (response = request.GetResponse())
                        {
                            responseReader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
                            ReceiveMsg = responseReader.ReadToEnd();
                        }
                        if (!string.IsNullOrEmpty(ReceiveMsg) && ReceiveMsg.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    }

                    if (!string.IsNullOrEmpty(ReceiveMsg))
                    {

                        // Text that is not JSON throws here. The exception is caught and logged
                        // below, and because a response already arrived there is no retry.
                        JObject jsonObj = JsonConvert.DeserializeObject(ReceiveMsg) as JObject;
                        if (ReceiveMsg.IndexOf("error_response") >= 0)
                        {
                            // An error_response reply sets needOrder, so BaseCheck reports a wrong
                            // code. The break leaves the outer retry loop as well, and the finally
                            // block still runs.
                            needOrder = true;
                            Log.WriteLog(ReceiveMsg);
                            break;
                        }

                        Newtonsoft.Json.Linq.JValue returnValue = jsonObj["access_token"] as Newtonsoft.Json.Linq.JValue;
                        if (returnValue != null)
                        {
                            token = DataConvert.ToString(returnValue.Value);
                        }
                        Newtonsoft.Json.Linq.JValue retvalue2 = jsonObj["owner_name"] as Newtonsoft.Json.Linq.JValue;
                        if (retvalue2 != null)
                        {
                            userName = DataConvert.ToString(retvalue2.Value);
                        }

                        Newtonsoft.Json.Linq.JValue returnValue4 = jsonObj["owner_id"] as Newtonsoft.Json.Linq.JValue;
                        if (returnValue4 != null)
                        {
                            userId = DataConvert.ToString(returnValue4.Value);
                        }

                        Newtonsoft.Json.Linq.JValue returnValue3 = jsonObj["refresh_expires_in"] as Newtonsoft.Json.Linq.JValue;
                        if (returnValue3 != null)
                        {
                            // refresh_expires_in is read as an absolute Unix timestamp in seconds,
                            // while expires_in below is read as a number of seconds from now. For
                            // example, 86400 gives the current time plus one day.
                            re_expires_in = StampToDateTime(DataConvert.ToString(returnValue3));
                        }
                        Newtonsoft.Json.Linq.JValue returnValue2 = jsonObj["expires_in"] as Newtonsoft.Json.Linq.JValue;
                        if (returnValue2 != null)
                        {
                            expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(returnValue2.Value));
                        }

                        Newtonsoft.Json.Linq.JValue returnValue5 = jsonObj["refresh_token"] as Newtonsoft.Json.Linq.JValue;
                        if (returnValue5 != null)
                        {
                            refresh_token = DataConvert.ToString(returnValue5.Value);
                        }
                    }
                }
                catch (Exception exp)
                {
                    Log.WriteLog(exp);
                }
                finally
                {
                    // Runs on every path, including the break for error_response, and closes the
                    // reader and response whether or not parsing succeeded.
                    if (responseReader != null)
                    {
                        responseReader.Close();
                        responseReader.Dispose();
                    }

                    if (requestStream != null)
                    {
                        requestStream.Close();
                        requestStream.Dispose();
                    }

                    if (response != null)
                    {
                        response.Close();
                    }
                }
            } while (response == null && (++count) <= 3);
        }

        private DateTime StampToDateTime(string timeStamp)
        {
            // The 1970-01-01 value has no Kind, so TimeZone.ToLocalTime treats it as UTC and the
            // result is expressed in local time.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, which turns them into
            // 100-nanosecond ticks. For example, "60" becomes 600000000 ticks, which is 60 seconds
            // after the epoch. Text that is not numeric throws a FormatException, which
            // GetAcessToken catches.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return startTime.Add(toNow);
        }

        /// <summary>
        /// 保存前基础检查并解析授权码
        /// </summary>
        /// <returns>true通过,false未通过</returns>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out DateTime exprires_in,
            out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            // All out values are defaulted first, so every early return leaves them empty or set
            // to DateTime.MinValue.
            bool result = true;
            userId = string.Empty;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            exprires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;
            string authCode = txtAuthCode.Text.Trim();
            // Empty or whitespace-only text stops the save with a prompt to finish authorization
            // steps 1 to 3.
            if (string.IsNullOrEmpty(authCode))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }
            string code = string.Empty;

            //不是接入级别  
            if (authCode.IndexOf("userToken=", StringComparison.OrdinalIgnoreCase) < 0)//判断是不是接入级别 
            {
                token = GetUrlParameter(authCode, "shop_id");
                return result;
            }
            else
            {
                int index = authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                {
                    // The code is the text after "code=" up to the first '&'. For example,
                    // "userToken=t&code=ab12&state=s" gives "ab12".
                    code = authCode.Substring(index + 5);
                    int lastIndex = code.IndexOf("&");
                    if (lastIndex > 0)
                    {
                        code = code.Substring(0, lastIndex);
                    }
                }

                DateTime exprires_in_other = DateTime.MinValue;
                string refresh_token_other = string.Empty;
                string state = string.Empty;


                index = authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    state = authCode.Substring(index + 6);
                    int lastIndex = state.IndexOf("&");
                    if (lastIndex > 0)
                    {
                        state = authCode.Substring(index + 6);
                        lastIndex = state.IndexOf("&");
                        if (lastIndex > 0)
                        {
                            state = state.Substring(0, lastIndex);
                        }
                    }
                }
                string errMsg = string.Empty;
                // Exchanges the code for the token, owner name, owner id, refresh token and expiry
                // times through GetAcessToken.
                GetAcessToken(code, out userName, out token, out needOrder, out errMsg, out exprires_in, out refresh_token, out re_expires_in, out userId);
                // An empty token counts as failure, and the auth field is cleared on each failure
                // path so the user has to paste a new code.
                if (string.IsNullOrEmpty(token))
                {
                    // needOrder is set only for an error_response reply, which is reported here as
                    // a wrong authorization code.
                    if (needOrder)
                    {
                        txtAuthCode.Text = string.Empty;
                        DevExpress.XtraEditors.XtraMessageBox.Show("授权码错误");
                        return false;
                    }
                    txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") > 0)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            string url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }

                    // Any other failure shows the expired-code message and reopens the
                    // authorization page in the browser.
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！" + "\r\n" + "请重新获取授权码");
                    string redirectUrl = GetRedirectUrl();
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
                    return false;
                }
                return result;
            }

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            string userId = string.Empty;
            bool needOrder = false;
            DateTime exprires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;
            // The account must be non-blank before anything else is read, so no entity fields
            // change when it is missing.
            if (txtAcount.Text.Trim().Length == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先输入虾皮网店帐号");
                return;
            }

            //存储账号
            this.ViewEntity.SsUserName = txt_renrafenUserName.Text;
            this.ViewEntity.SsPwd = txt_renrafenPwd.Text;
            bool next = true;
            // An ADDACCABB-prefixed field holds JSON with the tokens. When the JSON has
            // Access_token, ExpireTime and Refresh_token, next stays false and the code-exchange
            // path below is skipped entirely. Otherwise next becomes true and that path runs.
            if (txtAuthCode.Text.Trim().StartsWith("ADDACCABB"))
            {
                next = false;
                // Replace removes every occurrence of the prefix, not only the leading one, before
                // the rest is parsed as JSON.
                string content = txtAuthCode.Text.Trim().Replace("ADDACCABB", "");
                JObject obj = JsonConvert.DeserializeObject(content) as JObject;
                if (obj != null)
                {
                    if (obj["Access_token"] != null && obj["ExpireTime"] != null && obj["Refresh_token"] != null)
                    {
                        this.ViewEntity.ShopName = txtShopName.Text.Trim();
                        this.ViewEntity.Acount = txtAcount.Text.Trim();
                        // On this path the site code goes to OrderVer, and a "0" placeholder
                        // selection stops the save.
                        Bean value = cmbSite.SelectedItem as Bean;
                        if (value != null)
                        {
                            if (value.Value == "0")
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择所属站点");
                                return;
                            }
                            this.ViewEntity.OrderVer = value.Value;//存入站点
                        }
                        this.ViewEntity.SysId = 45;
                        // Both stored tokens arrive encrypted in the JSON and are decrypted with
                        // RijndaelCrypt before they are kept on the entity.
                        this.ViewEntity.AppKey = RijndaelCrypt.DecryptTo(DataConvert.ToString(obj["Access_token"]));
                        this.ViewEntity.AppSecret = RijndaelCrypt.DecryptTo(DataConvert.ToString(obj["Refresh_token"]));
                        this.ViewEntity.R2_expires_in = DataConvert.ToDateTime(DataConvert.ToString(obj["ExpireTime"]));

                        // Ucode is read only when the entity already has a Remark, which is the
                        // case in edit mode. A value that converts to 0 is logged.
                        if (!string.IsNullOrEmpty(ViewEntity.Remark))
                        {
                            if (obj["Ucode"] != null)
                            {
                                string Ucode = DataConvert.ToString(obj["Ucode"]);

                                this.ViewEntity.UserId = DataConvert.ToLong(Ucode);
                                if (this.ViewEntity.UserId == 0)
                                {
                                    Log.WriteLog("userid=0");
                                }
                            }
                        }                        
                    }
                    else
                    {
                        next = true;
                    }
                }
                else
                {
                    next = true;
                }
            }
            if (next == true)
            {
                //新的授权码格式
                if (txtAuthCode.Text.Trim().StartsWith("ABBACCADD"))
                {
                    txtAuthCode.Text = txtAuthCode.Text.Trim().Substring("ABBACCADD".Length);
                    txtAuthCode.Text = Renrafen.CommonUtil.Base16.FromBase16(txtAuthCode.Text.Trim());

                    this.ViewEntity.ShopName = txtShopName.Text.Trim();
                    this.ViewEntity.Acount = txtAcount.Text.Trim();
                    this.ViewEntity.SysId = 45;
                    this.ViewEntity.AppKey = token;//授权码
                    this.ViewEntity.AppSecret = refresh_token;
                    this.ViewEntity.R2_expires_in = re_expires_in;
                }
                // This is computed before BaseCheck because BaseCheck can clear the field. It
                // decides whether the account-name comparison further down applies, since only the
                // code exchange yields an owner name.
                bool bo = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
                if (!BaseCheck(out token, out userName, out needOrder, out exprires_in, out refresh_token, out re_expires_in, out userId))
                {
                    return;
                }

                this.ViewEntity.ShopName = txtShopName.Text.Trim();
                this.ViewEntity.Acount = txtAcount.Text.Trim();
                this.ViewEntity.AppKey = token;//授权码
                this.ViewEntity.SysId = 45;
                this.ViewEntity.IsMall = true;
                this.ViewEntity.UserId = DataConvert.ToLong(userId); ;
                // OrderVer receives the display text of the selected site, while Remark below
                // receives its code, such as "MY". ShowViewForEditShop later reselects the site by
                // Remark.
                this.ViewEntity.OrderVer = cmbSite.Text;
                Bean value = cmbSite.SelectedItem as Bean;
                if (value != null)
                {
                    if (value.Value == "0")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("请先选择所属站点");
                        return;
                    }
                    this.ViewEntity.Remark = value.Value;//存入站点
                }

                // Queries the shop through ShopeeSDK with the resolved token, to confirm the
                // shop's country and status before saving.
                ShopeeSDK.Request.GetShopInfoRequest req = new ShopeeSDK.Request.GetShopInfoRequest();
                ShopeeSDK.ShopeeClient client = new ShopeeSDK.ShopeeClient("", Renrafen.ToolBox.Business.Service.Cache.XiaPiAppInfo.AppKey, Renrafen.ToolBox.Business.Service.Cache.XiaPiAppInfo.AppSecret, token);//初始化Client;

                ShopeeSDK.Response.GetShopInfoResponse res = client.Execute(req);

                // When the API reports a country, it must equal the selected site code after
                // trimming. For example, a selection of "MY" against "SG" stops the save.
                if (!string.IsNullOrEmpty(res.Country))
                {
                    if (value.Value.Trim() != res.Country.Trim())
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("当前所选站点与店铺实际对应站点不一致");
                        return;
                    }
                }

                // Any status other than NORMAL (compared case-insensitively) stops the save.
                if (res.Status.ToUpper() != "NORMAL")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("虾皮账号:" + this.ViewEntity.Acount + "下没有店铺或店铺被禁止/冻结");

                    return;
                }
                // When the owner name from the token exchange differs from the typed account, Yes
                // replaces the account with that name and continues, and No stops the save.
                if (bo && this.ViewEntity.Acount != userName)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("授权码账号（" + userName + "）与虾皮账号(" + this.ViewEntity.Acount
                        + ")不匹配，请重新获取授权码" + System.Environment.NewLine + "是否将当前店铺账号改为" + userName, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        txtAcount.Text = userName;
                        this.ViewEntity.Acount = userName;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // The ADDACCABB path jumps straight here. Both paths copy the checkbox state onto the
            // entity before it is passed to the presenter.
            ShopViewEntity checkAllResult = this.ViewEntity;
            if(checkAll.Checked)
            {
                checkAllResult.checkAll = true;
            }
            else
            {
                checkAllResult.checkAll = false;
            }
            this.Presenter.OnSave(checkAllResult);
        }
        //获取店铺个数
        public int GetRENRAFENNum(string SSZGID)
        {
            // Reads config keys RENRAFENAndNum1, RENRAFENAndNum2 and so on until the first empty
            // one, and joins their values with commas.
            string RENRAFENAndNum = "";
            for (int i = 1; ; i++)
            {
                if (string.IsNullOrEmpty(Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "RENRAFENAndNum" + i, "")))
                {
                    break;
                }
                else
                {
                    RENRAFENAndNum += Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "RENRAFENAndNum" + i, "") + ",";
                }
            }
            // Starts from 10. Each "id:count" entry whose id matches adds count minus 10, and
            // entries without exactly one colon are ignored. For example, with "A:30,B:15" and
            // SSZGID "A", the result is 10 + 30 - 10 = 30.
            int ShopNum = 10;
            string[] strs = RENRAFENAndNum.Split(',');
            foreach (string str in strs)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] slItem = str.Split(':');
                    if (slItem.Length == 2)
                    {
                        if (slItem[0].Trim() == SSZGID.Trim())
                        {
                            ShopNum += DataConvert.ToInt(slItem[1]) - 10;
                        }
                    }
                }
            }
            return ShopNum;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves it non-OK, so the ShowView method that
            // opened the dialog returns false.
            this.Close();
        }
        /// <summary>
        /// 保存视图实体
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// 是否已经点击过订购
        /// </summary>
        private bool _hasClickOrder = false;
        /// <summary>
        /// 粘贴前记录的账号
        /// </summary>
        private string _txtAcount = string.Empty;
        /// <summary>
        /// 是否重新获取授权码
        /// </summary>
        private bool GetNewAuthCode = false;
        /// <summary>
        /// MVP模式中承当View与DataModel绑定的视图实体
        /// ViewEntity.OnSuccess作为Presenter操作View的窗口
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // The entity is created lazily on first read and bound to the controls once, so
                // the add flow gets a working entity without any explicit setup.
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                // A null assignment is stored as it is, and the binding step ignores it. The next
                // read then creates a new bound entity.
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // Links the entity's Acount, ShopName and AuthCode properties to their text boxes by
            // name, so a renamed property also needs its string here changed.
            if (viewEntity == null) { return; }
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);

        }

        /// <summary>
        /// 根据参数名从URL中获取参数值
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="ParameterName">参数名</param>
        /// <returns>参数值</returns>
        static private string GetUrlParameter(string url, string ParameterName)
        {
            string ShopName = "";
            // The match is case-insensitive and finds the first "name=". It can also match inside
            // a longer parameter name, such as "myshop_id=".
            int index = url.IndexOf(ParameterName + "=", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                url = url.Substring(index + ParameterName.Length + 1);
                int lastIndex = url.IndexOf("&");
                // Cutting happens only when '&' is past position 0. For example, "shop_id=&a=1"
                // returns "&a=1", while a name that is absent returns "".
                if (lastIndex > 0)
                {
                    url = url.Substring(0, lastIndex);
                }
                ShopName = url;
            }
            return ShopName;
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when disposing and only if one was created, then
        /// defers to the base form.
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
        /// Designer layout. Besides placing the controls, it wires each button and link to its
        /// handler above, so renaming a handler means updating its subscription here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkAll = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_getSecretBack = new DevExpress.XtraEditors.SimpleButton();
            this.btn_regist = new DevExpress.XtraEditors.SimpleButton();
            this.txt_renrafenPwd = new DevExpress.XtraEditors.TextEdit();
            this.txt_renrafenUserName = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel11 = new System.Windows.Forms.Label();
            this.renrafenLabel10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.cmbSite = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.checkAll);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btn_getSecretBack);
            this.groupBox1.Controls.Add(this.btn_regist);
            this.groupBox1.Controls.Add(this.txt_renrafenPwd);
            this.groupBox1.Controls.Add(this.txt_renrafenUserName);
            this.groupBox1.Controls.Add(this.renrafenLabel11);
            this.groupBox1.Controls.Add(this.renrafenLabel10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.cmbSite);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(473, 302);
            this.groupBox1.TabIndex = 15;
            // 
            // checkAll
            // 
            this.checkAll.AutoSize = true;
            this.checkAll.Location = new System.Drawing.Point(313, 66);
            this.checkAll.Name = "checkAll";
            this.checkAll.Size = new System.Drawing.Size(132, 18);
            this.checkAll.TabIndex = 123;
            this.checkAll.Text = "是否为”一站通”店铺";
            this.checkAll.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(310, 199);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 121;
            this.label4.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(313, 173);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 120;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(310, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 119;
            this.label2.Text = "1.首次配置，请先";
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(309, 124);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 118;
            this.btn_getSecretBack.Text = "找回云铺密码";
            this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(309, 94);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 117;
            this.btn_regist.Text = "注册云铺账号";
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // txt_renrafenPwd
            // 
            this.txt_renrafenPwd.Location = new System.Drawing.Point(86, 126);
            this.txt_renrafenPwd.Name = "txt_renrafenPwd";
            this.txt_renrafenPwd.Properties.PasswordChar = '*';
            this.txt_renrafenPwd.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenPwd.TabIndex = 116;
            // 
            // txt_renrafenUserName
            // 
            this.txt_renrafenUserName.Location = new System.Drawing.Point(87, 94);
            this.txt_renrafenUserName.Name = "txt_renrafenUserName";
            this.txt_renrafenUserName.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenUserName.TabIndex = 115;
            // 
            // renrafenLabel11
            // 
            this.renrafenLabel11.AutoSize = true;
            this.renrafenLabel11.Location = new System.Drawing.Point(26, 129);
            this.renrafenLabel11.Name = "renrafenLabel11";
            this.renrafenLabel11.Size = new System.Drawing.Size(55, 14);
            this.renrafenLabel11.TabIndex = 114;
            this.renrafenLabel11.Text = "云铺密码";
            // 
            // renrafenLabel10
            // 
            this.renrafenLabel10.AutoSize = true;
            this.renrafenLabel10.Location = new System.Drawing.Point(26, 97);
            this.renrafenLabel10.Name = "renrafenLabel10";
            this.renrafenLabel10.Size = new System.Drawing.Size(55, 14);
            this.renrafenLabel10.TabIndex = 113;
            this.renrafenLabel10.Text = "云铺账号";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 157);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 14);
            this.label9.TabIndex = 112;
            this.label9.Text = "授权编号";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 67);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 14);
            this.label8.TabIndex = 111;
            this.label8.Text = "所属站点";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 110;
            this.label7.Text = "网站名称";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 109;
            this.label6.Text = "虾皮账号";
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(85, 153);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 112);
            this.txtAuthCode.TabIndex = 105;
            // 
            // cmbSite
            // 
            this.cmbSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSite.FormattingEnabled = true;
            this.cmbSite.Location = new System.Drawing.Point(87, 64);
            this.cmbSite.Name = "cmbSite";
            this.cmbSite.Size = new System.Drawing.Size(214, 20);
            this.cmbSite.TabIndex = 104;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(395, 242);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(83, 14);
            this.linkLabel1.TabIndex = 102;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制授权链接";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(306, 242);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(309, 216);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(196, 268);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(89, 272);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(313, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入虾皮店铺帐号";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 301);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(473, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(86, 8);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(87, 35);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(313, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(312, 310);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(401, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShopXPView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 336);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopXPView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "虾皮店铺配置";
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

        /// <summary>
        /// Control fields created in InitializeComponent. txtAcount, txtShopName and txtAuthCode
        /// are bound to the entity, cmbSite holds the site list, and checkAll sets checkAll on the
        /// entity when saving.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;
        private DevExpress.XtraEditors.SimpleButton btn_regist;
        private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;
        private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;
        private System.Windows.Forms.Label renrafenLabel11;
        private System.Windows.Forms.Label renrafenLabel10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtAuthCode;
        private System.Windows.Forms.ComboBox cmbSite;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.CheckBox checkAll;

        #endregion
    }
}
