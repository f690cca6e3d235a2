/*
 * Drives a modal dialog for adding or editing a Pinduoduo shop that must be a manufacturer shop. A
 * caller opens it through ShowViewForAddShop or ShowViewForEditShop, and the user enters an
 * account, a shop name and an authorization text. Save turns that text into tokens: an
 * ADDACCABB-prefixed JSON blob, an ABBACCADD-prefixed Base16 string, a pasted redirect URL holding
 * code=, or a raw token. BaseCheck and GetAcessToken exchange a code through the Presenter. The
 * filled ShopViewEntity, bound to the input controls, goes to Presenter.OnSave; OnSaveSuc closes
 * the dialog with OK, which makes the Show methods return true.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OBLALIA;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopPDDCJDDView : DevExpress.XtraEditors.XtraForm, IShopPDDCJDDView
    {
        /// <summary>
        /// Backing field for ViewEntity; null until first read or until a caller assigns an entity.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Set to false when the dialog opens for adding and to true when it opens for editing.
        /// </summary>
        bool GetNewAuthCode = false;
        private string _renrafenUsername = "";
        public ShopPDDCJDDView()
        {
            InitializeComponent();
            // Only the window icon is set here; the entity is created lazily by the ViewEntity
            // getter instead of at construction.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IView 成员

        public void OnSaveSuc()
        {
            // Setting DialogResult to OK is what makes ShowViewForAddShop and ShowViewForEditShop
            // return true after ShowDialog ends.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            object obj = null;
            // Reads the entity's pending error text; the error is cleared right after display so a
            // later save attempt starts clean.
            string msg = viewEntity.GetError(out obj);

            XtraMessageBox.Show(msg);
            viewEntity.ClearError();
            // Unless the message contains the text 甩手, the authorization page is reopened in the
            // browser so the user can fetch a fresh code.
            if (msg.IndexOf("甩手") < 0)
            {
                string strUrl = GetRedirectUrl();
                UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
            }
        }

        public bool ShowViewForAddShop()
        {
            // Every field and flag is reset because the same form instance can be shown again
            // after an earlier add or edit.
            lblUcode.Visible = false;
            GetNewAuthCode = false;
            txtAcount.Enabled = true;
            _renrafenUsername = "";
            txtAcount.Text = "";
            txtShopName.Text = "";
            txtAuthCode.Text = "";
            // Assigning null runs the setter, which skips registration; the next read of
            // ViewEntity then creates and binds a fresh entity.
            this.ViewEntity = null;
            lblAuthcodeInfo.Visible = false;

            // ShowDialog blocks until the form closes. DialogResult is OK only when OnSaveSuc ran,
            // so Cancel or the close box returns false.
            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            GetNewAuthCode = true;
            // A shop with a stored AppKey keeps its account locked. A shop with no AppKey is
            // treated as needing re-authorization: the account is editable and cleared, and the
            // expired-code label is shown.
            if (!string.IsNullOrEmpty(viewEntity.AppKey))
            {
                txtAcount.Enabled = false;
            }
            else
            {
                txtAcount.Enabled = true;
            }
            // The access code shown prefers Remark and falls back to a non-zero UserId. Save later
            // compares that Remark against the user id carried by the new authorization.
            if (!string.IsNullOrEmpty(viewEntity.Remark))
            {
                lblUcode.Visible = true;
                lblUcode.Text = "接入码为:" + viewEntity.Remark;
            }
            else if (viewEntity.UserId != 0)
            {
                lblUcode.Visible = true;
                lblUcode.Text = "接入码为:" + viewEntity.UserId.ToString();
            }
            _renrafenUsername = "";
            if (string.IsNullOrEmpty(viewEntity.AppKey))
            {
                txtAcount.Text = "";
            }
            else
            {
                txtAcount.Text = viewEntity.Acount;
            }
            txtShopName.Text = viewEntity.ShopName;
            txtAuthCode.Text = viewEntity.AppKey;

            // Assigning the entity binds its Acount, ShopName and AuthCode properties to the three
            // input controls.
            this.ViewEntity = viewEntity;
            if (string.IsNullOrEmpty(viewEntity.AppKey))
            {
                lblAuthcodeInfo.Visible = true;
            }
            else
            {
                lblAuthcodeInfo.Visible = false;
            }
            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Set by the caller before the dialog is used; GetAcessToken and btnSave_Click_1
        /// dereference it directly.
        /// </summary>
        public IShopPDDCJDDPresenter Presenter
        {
            get;
            set;
        }

        #endregion

        #region UI Methods

        #region viewEntity

        /// <summary>
        /// Links entity property names to controls so the entity can map its errors or values to
        /// the matching input; a null entity is ignored.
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

        private ShopViewEntity ViewEntity
        {
            get
            {
                //此处理为解决代码优化中提出的窗体代码减速的问题（ 产生原因是以前OnLoad中就new了对象）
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

        /// <summary>
        /// Builds the authorize URL with response_type=code and the vendor redirect page. The
        /// copy-link handlers hold the same address as a literal string.
        /// </summary>
        public string GetRedirectUrl()
        {
            string renrafen_pdd_aspx = "http://auth.vendor.example/pdd.aspx";
            string strUrl = "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri=" + renrafen_pdd_aspx + "&state=123";
            return strUrl;
        }
        #endregion 

        /// <summary>
        /// 检查界面数据有效性
        /// </summary>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            // Every out value is given a default first, so each early return leaves callers with
            // empty strings, false and DateTime.MinValue.
            bool ret = true;
            userId = string.Empty;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;
            string inputAuthCode = txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(inputAuthCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            string code_temp = string.Empty;
            // Input without code= is taken as a ready access token and accepted as is. In that
            // case userName and userId stay empty, which later affects the Remark check and the
            // shop-duplicate check in Save.
            if (inputAuthCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = inputAuthCode;
                return ret;
            }
            else
            {
                int index = inputAuthCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                // The code is the text after code= up to the next &. For example,
                // "...?code=abc&state=123" gives "abc&state=123" and then "abc". The cut happens
                // only when & is past the first character.
                code_temp = inputAuthCode.Substring(index + 5);
                int idx = code_temp.IndexOf("&");
                if (idx > 0)
                {
                    code_temp = code_temp.Substring(0, idx);
                }
                string errorMsg = string.Empty;
                GetAcessToken(code_temp, out userName, out token, out needOrder, out errorMsg, out expires_in, out refresh_token, out re_expires_in, out userId);
                // An empty token means the exchange failed. The box is cleared in every failure
                // branch so a stale code is not submitted again.
                if (string.IsNullOrEmpty(token))
                {
                    if (needOrder)
                    {
                        txtAuthCode.Text = string.Empty;
                        XtraMessageBox.Show("授权码错误");
                        return false;
                    }
                    else
                    {
                        txtAuthCode.Text = string.Empty;
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            // A message about the main account adding permissions gets a
                            // sub-account help page, read from AppConfig, instead of the authorize
                            // page.
                            if (!string.IsNullOrEmpty(errorMsg) && errorMsg.IndexOf("请联系主账号添加权限") >= 0)
                            {
                                XtraMessageBox.Show(errorMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                string strUrl1 = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                UrlUtil.OpenUrlUseDefaultBrowser(strUrl1);
                                return false;
                            }
                        }
                        XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                        string strUrl = GetRedirectUrl();
                        UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
                        return false;
                    }
                }

            }

            return ret;
        }

        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            userId = string.Empty;
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            try
            {
                // Up to three create attempts, stopping at the first one that returns no error
                // message. Each failed attempt waits one second, including the third.
                for (int i = 1; i <= 3; i++)
                {
                    Presenter.PddPopAuthTokenCreate(code, out userName, out token, out needOrder, out errMsg,
                        out expires_in, out refresh_token, out re_expires_in, out userId);
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1 * 1000);
                }
                
            }
            catch (Exception)
            {
            }
            // When the create step produced no usable user id, a refresh is tried with whatever
            // refresh_token the last create attempt returned. Up to three refresh attempts are
            // made without delay.
            if (DataConvert.ToLong(userId) == 0)
            { 
                try
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        // refresh_token is both the input and an output here, so each retry uses
                        // the token returned by the previous attempt.
                        Presenter.pddPopAuthTokenRefresh(refresh_token, out token, out errMsg,
                           out expires_in, out refresh_token, out userId);
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            break;
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            
        }
        private void btn_regist_Click(object sender, EventArgs e)
        {
            string strUrl = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string strUrl = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUrl = "http://www.vendor.example/services/Service.aspx?id=37";
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private DateTime StampToDateTime(string timeStamp)
        {
            // The epoch 1970-01-01 is converted through the current time zone, so the result is in
            // local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, converting them to
            // 100-nanosecond ticks. For example, "60" becomes 600000000 ticks, which is 60
            // seconds. Non-numeric input makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        private string doGet(string url)
        {
            try
            {
                System.Net.HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the longer one that GetWebRequest sets.
                req.Timeout = 15000;

                System.Net.HttpWebResponse rsp = (System.Net.HttpWebResponse)req.GetResponse();

                string characterSet = rsp.CharacterSet;
                // A response with no declared charset is decoded as UTF-8. An unknown charset name
                // makes GetEncoding throw, which the catch turns into an empty string.
                if (string.IsNullOrEmpty(characterSet))
                {
                    characterSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(characterSet);
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception ex)
            {
                // Any failure is logged and returned as "", so callers cannot tell an empty body
                // apart from an error.
                Renrafen.CommonUtil.Log.WriteLog(ex);
                return "";
            }
        }

        /// <summary>
        /// 得到HttpWebRequest
        /// </summary>
        /// <param name="url">api请求地址</param> 
        /// <param name="method">请求方法POST/GET</param>
        private System.Net.HttpWebRequest GetWebRequest(string url, string method)
        {
            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
            return req;
        }

        /// <summary>
        /// 获取应答Stream字符串内容
        /// </summary>
        private String GetResponseAsString(System.Net.HttpWebResponse rsp, Encoding encoding)
        {
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null) { reader.Close(); reader.Dispose(); }
                // Reader, stream and response are closed in finally, so they are released even if
                // ReadToEnd throws.
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }
        }

        private void labelControl3_Click(object sender, EventArgs e)
        {
            string strUrl = "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri=http://auth.vendor.example/pdd.aspx&state=123";
            // Puts the authorize link on the clipboard for users who prefer to open it in a
            // browser of their choice.
            Clipboard.SetDataObject(strUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same clipboard copy of the authorize link as labelControl3_Click.
            string strUrl = "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri=http://auth.vendor.example/pdd.aspx&state=123";

            Clipboard.SetDataObject(strUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void btnOrder_Click_1(object sender, EventArgs e)
        {
            string strUrl = "https://fuwu.pinduoduo.com/service-market/service-detail?detailId=143";
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private void btnGetAuthCode_Click_1(object sender, EventArgs e)
        {

            string strUrl = GetRedirectUrl();
            // The account is required before opening the authorize page. The check uses the
            // untrimmed text.
            if (string.IsNullOrEmpty(txtAcount.Text))
            {
                XtraMessageBox.Show("请先填写拼多多账号");
            }
            else
                UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private void btnPaste_Click_1(object sender, EventArgs e)
        {
            // The box is cleared first, so a failed or empty clipboard read leaves it empty rather
            // than holding an older code.
            txtAuthCode.Text = "";
            string strTaobaoAuthCode = null;
            try
            {
                // Clipboard access can throw, for example when another process holds it. The
                // exception is swallowed and treated as an empty clipboard.
                strTaobaoAuthCode = Clipboard.GetText();
            }
            catch
            {

            }
            if (!string.IsNullOrEmpty(strTaobaoAuthCode))
            {
                txtAuthCode.Text = strTaobaoAuthCode;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void btnSave_Click_1(object sender, EventArgs e)
        {
            string access_token_temp = string.Empty;
            string userName_temp = string.Empty;
            string userId_temp = string.Empty;
            bool needOrder_temp = false;
            DateTime expires_in_temp = DateTime.MinValue;
            string refresh_token_temp = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;
            if (txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入拼多多网店帐号");
                return;
            }
            bool isNewAuthMethord = true;

            //旧授权方式
            if (txtAuthCode.Text.Trim().StartsWith("ADDACCABB"))
            {
                isNewAuthMethord = false;
                string json = txtAuthCode.Text.Trim().Replace("ADDACCABB", "");
                Newtonsoft.Json.Linq.JObject jObject = null;
                try
                {
                    jObject = Newtonsoft.Json.JsonConvert.DeserializeObject(json) as Newtonsoft.Json.Linq.JObject;
                }
                catch (Newtonsoft.Json.JsonException)
                {
                }
                if (jObject != null)
                {
                    if (jObject["Access_token"] != null && jObject["ExpireTime"] != null && jObject["Refresh_token"] != null)
                    {
                        this.ViewEntity.ShopName = txtShopName.Text.Trim();
                        this.ViewEntity.Acount = txtAcount.Text.Trim();
                        this.ViewEntity.SysId = 20;
                        // Both token fields are stored encrypted in the blob and are decrypted
                        // before being placed on the entity.
                        this.ViewEntity.AppKey = RijndaelCrypt.DecryptTo(DataConvert.ToString(jObject["Access_token"]));
                        this.ViewEntity.AppSecret = RijndaelCrypt.DecryptTo(DataConvert.ToString(jObject["Refresh_token"]));
                        this.ViewEntity.R2_expires_in = DataConvert.ToDateTime(DataConvert.ToString(jObject["ExpireTime"]));
                        // The Ucode check against the shop's access code only runs when the edited
                        // shop already has a Remark. A mismatch aborts before anything is saved.
                        if (!string.IsNullOrEmpty(this.ViewEntity.Remark))
                        {
                            if (jObject["Ucode"] != null)
                            {
                                userId_temp = DataConvert.ToString(jObject["Ucode"]);
                                this.ViewEntity.UserId = DataConvert.ToLong(userId_temp);
                                if (this.ViewEntity.UserId == 0)
                                {
                                    Log.WriteLog("userid=0 来自:" + userId_temp);
                                }
                               
                                if (this.ViewEntity.Remark != userId_temp)
                                {
                                    XtraMessageBox.Show("授权码与当前店铺不匹配，请重新获取店铺（接入码：" + userId_temp + "）的授权码");
                                    return;
                                }
                            }
                        }

                    }
                    else
                    {
                        isNewAuthMethord = true;
                    }
                }
                else
                {
                    isNewAuthMethord = true;
                }
            }
            if (isNewAuthMethord)//新授权方式
            {
                // ABBACCADD text is stripped of its prefix and Base16-decoded back into the box,
                // so BaseCheck sees the decoded content.
                if (txtAuthCode.Text.Trim().StartsWith("ABBACCADD"))
                {
                    txtAuthCode.Text = txtAuthCode.Text.Trim().Substring("ABBACCADD".Length);
                    txtAuthCode.Text = Base16.FromBase16(txtAuthCode.Text.Trim());
                    this.ViewEntity.ShopName = txtShopName.Text.Trim();
                    this.ViewEntity.Acount = txtAcount.Text.Trim();
                    this.ViewEntity.SysId = 57;
                    this.ViewEntity.AppKey = access_token_temp;
                    this.ViewEntity.AppSecret = refresh_token_temp;
                    this.ViewEntity.R2_expires_in = expires_in_temp;
                }
                // Measured after any Base16 decoding and before BaseCheck, which may clear the
                // box. It decides whether expiry data and the account-name check apply.
                bool hasInputUrl = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
                bool ret = BaseCheck(out access_token_temp, out userName_temp, out needOrder_temp, out expires_in_temp, out refresh_token_temp, out re_expires_in, out userId_temp);
                if (!ret)
                {
                    return;
                }

                // When the shop already has an access code, the authorization must come from that
                // same user id.
                if (!string.IsNullOrEmpty(this.ViewEntity.Remark))
                {
                    if (this.ViewEntity.Remark != userId_temp)
                    {
                        XtraMessageBox.Show("请登录接入码为：" + this.ViewEntity.Remark + "的店铺并获取授权码");
                        return;
                    }
                }
                this.ViewEntity.ShopName = txtShopName.Text.Trim();
                this.ViewEntity.Acount = txtAcount.Text.Trim();
                this.ViewEntity.AppKey = access_token_temp;
                this.ViewEntity.SysId = 57;
                this.ViewEntity.UserId = DataConvert.ToLong(userId_temp);
                if (hasInputUrl)
                {
                    // A code exchanged from a URL must belong to the entered shop name or account.
                    // The comparison is exact and case-sensitive.
                    if (this.ViewEntity.ShopName != userName_temp
                        && this.ViewEntity.Acount != userName_temp)
                    {
                        XtraMessageBox.Show("授权码账号（" + userName_temp + "）与拼多多账号不匹配，请重新获取授权码");
                        return;
                    }
                }
                if (hasInputUrl)
                {
                    this.ViewEntity.AppSecret = refresh_token_temp;
                    this.ViewEntity.R2_expires_in = expires_in_temp;
                    this.ViewEntity.W2_expires_in = re_expires_in;
                    this.ViewEntity.UserId = DataConvert.ToLong(userId_temp);
                    this.ViewEntity.HasExpiryInfo = true;
                    // Every query value is escaped through EncodeQueryValue, and the tokens are
                    // encrypted before they are added. An answer other than "true" is only logged,
                    // and saving continues.
                    string url1 = PddAppInfo.AuthCodeUrl + "?renrafenPassword=" + EncodeQueryValue(CommWebRequestInfo.GetSszgpassword()) + "&method=SSSet&PddID=" + EncodeQueryValue(this.ViewEntity.Acount) + "&ExpireTime=" + EncodeQueryValue(this.ViewEntity.R2_expires_in.ToString()) + "&Refresh_token=" + EncodeQueryValue(RijndaelCrypt.EncryptTo(this.ViewEntity.AppSecret)) + "&Access_token=" + EncodeQueryValue(RijndaelCrypt.EncryptTo(this.ViewEntity.AppKey)) + "&Ucode=" + EncodeQueryValue(userId_temp);

                    string json1 = CommWebRequestInfo.DoGet(url1);
                    if (json1 != "true")
                    {
                        Renrafen.CommonUtil.Log.WriteLog("提交失败:" + PddAppInfo.AuthCodeUrl);
                    }
                }
                else
                {
                    this.ViewEntity.HasExpiryInfo = false;
                }
            }
            ShopViewEntity viewIpt = this.ViewEntity;
            // Rejects the save when another shop of system 57 already carries this user id as its
            // Remark. The current shop is excluded by Id, and an empty user id never matches
            // because empty Remarks are skipped.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 57 });
            foreach (Sys_shop shop in shops)
            {
                if (!string.IsNullOrEmpty(shop.Remark))
                {
                    if (shop.Remark == userId_temp)
                    {
                        if (shop.Id != viewIpt.ShopId)
                        {
                            XtraMessageBox.Show("当前店铺已用旧授权方式配置过，请对该店铺进行编辑，无需重新配置");
                            return;
                        }

                    }
                }
            }

            //店铺类型判断
            OBLALIA.Request.fds.FdsRoleGetRequest req = new OBLALIA.Request.fds.FdsRoleGetRequest();
            // Queries the shop's role with the access token chosen above. Only mallRole 2 is
            // accepted, and any other value stops the save with the "not a manufacturer shop"
            // message.
            OBLALIA.PDDClient client = new OBLALIA.PDDClient(PddAppInfo.TransRequestUrl, "YOUR_PDD_CLIENT_ID",
                "YOUR_PDD_CLIENT_SECRET", viewIpt.AppKey, GetSszgpassword());
            OBLALIA.Response.fds.FdsRoleGetResponse rsp = client.Execute(req);
            if (rsp.Response.mallRole != 2)
            { 
                XtraMessageBox.Show("该店铺不是厂家店铺，无法配置");
                return;
            }
            // Reached only after every check passes. The Presenter persists the entity and reports
            // back through OnSaveSuc or OnSaveFail.
            Presenter.OnSave(viewIpt);
        }

        private static string EncodeQueryValue(string value)
        {
            // Null or empty becomes an empty string; anything else is percent-escaped. For
            // example, "a b&c" becomes "a%20b%26c".
            return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
        }

        private static string GetSszgpassword()
        {
            string strSszgpassword = "YOUR_TRANSFER_PASSWORD";
            // The password is the configured value followed by the minutes elapsed since midnight
            // of TaobaoTime. For example, 10:30:15 gives TotalMinutes 630.25, so "630.25" is
            // appended.
            string nowdate = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime now12 = DateTime.Parse(nowdate);
            TimeSpan ts12 = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime - now12;

            string sim_sszgpassword = string.IsNullOrEmpty(strSszgpassword) ? "" : strSszgpassword;

            string password = sim_sszgpassword + ts12.TotalMinutes.ToString();
            return password;
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkGetAuthCodeHelp_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUrl = "http://www.vendor.example/help/4129.html";
            UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
        }

        private void txtAcount_EditValueChanged_1(object sender, EventArgs e)
        {
            string strAcount = txtAcount.Text.Trim();
            // The shop name follows the account while the name is empty or differs from the
            // account by exactly one trailing character. For example, if the name is "pdd12" and
            // the account becomes "pdd123", or the name is "pdd123" and the account becomes
            // "pdd12", the name is overwritten. Any other hand-edited name is kept.
            if ((txtShopName.Text.Trim().Length <= 0) ||
                ((strAcount.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && (txtShopName.Text.Trim().Length + 1) == strAcount.Length) ||
                (txtShopName.Text.Trim().IndexOf(strAcount, StringComparison.OrdinalIgnoreCase) == 0 && (txtShopName.Text.Trim().Length) == strAcount.Length + 1)
                )
                )
            {
                txtShopName.Text = strAcount;
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Wired in the designer to the 复制链接 link beside the help link. It copies the same
            // authorize link that GetRedirectUrl builds.
            string strUrl = "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri=http://auth.vendor.example/pdd.aspx&state=123";
            Clipboard.SetDataObject(strUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
    }

}
