/*
 * Drives a modal dialog for adding or editing a shop: the caller opens it with ShowViewForAddShop
 * or ShowViewForEditShop, which reset the fields and block in ShowDialog until OnSaveSuc sets
 * DialogResult to OK or the form is closed. Buttons open an order page, build a signed
 * authorization URL and paste the returned code from the clipboard. On save, BaseCheck treats the
 * pasted text either as a plain token or as JSON holding token, refresh token, nickname and expiry
 * data. btnSave_Click then copies the results into the lazily created ShopViewEntity and passes it
 * to Presenter.OnSave, which answers through OnSaveSuc or OnSaveFail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Business;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 阿里巴巴网店配置界面
    /// </summary>
    internal partial class ShopIxvonexView : DevExpress.XtraEditors.XtraForm, IShopIxvonexView
    {
        /// <summary>
        /// 带验证信息的视图实体
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Set by btnOrder_Click and cleared by both show methods; while false,
        /// btnGetAuthCode_Click first opens the logout page and waits one second.
        /// </summary>
        private bool _hasClickOrder = false;
        /// <summary>
        /// Account key that isNewUrl uses to look up a stored shop; only ShowViewForEditShop
        /// assigns it, so add mode does not reset it.
        /// </summary>
        string _txtAcount = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopIxvonexView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Uses the newOrderUrl config entry when isNewUrl is true and orderUrl otherwise; a
        /// built-in address replaces a config value that is empty or contains the host checked
        /// below.
        /// </summary>
        private string GetOrderUrl()
        {
            string newOrderUrl = string.Empty;
            if (isNewUrl())
            {
                newOrderUrl = AppConfig.GetConfig("AppConfig", "Ixvonex", "newOrderUrl");
                if (string.IsNullOrEmpty(newOrderUrl) || newOrderUrl.IndexOf("www.quarovo.com") >= 0)
                {
                    newOrderUrl = "http://pc.1688.com/product/detail.htm?productCode=613LUTB3GuPceKjbBpnSX97ewGGoebjwtIrLlOwpnxE%3D&productType=GROUP";
                }

            }
            else
            {
                newOrderUrl = AppConfig.GetConfig("AppConfig", "Ixvonex", "orderUrl");
                if (string.IsNullOrEmpty(newOrderUrl) || newOrderUrl.IndexOf("www.quarovo.com") >= 0)
                {
                    newOrderUrl = "http://pc.1688.com/product/detail.htm?productCode=cukxfJaWsbDLibcIrJM6yvwdOSDE9pBkPoeqbSjoArY%3D&productType=GROUP";
                }
            }
            return newOrderUrl;
        }

        /// <summary>
        /// Returns true at once when chkpay is checked, so the shop lookup runs only with it
        /// unchecked; then true if the stored shop uses the new app key, or if its OrderDeadLine is
        /// set (above DateTime.MinValue) and already passed. A deadline of yesterday gives true; an
        /// unset MinValue deadline, an empty account or no stored shop gives false.
        /// </summary>
        private bool isNewUrl()
        {
            bool isnew = false;
            if (chkpay.Checked) return true;
            if (!string.IsNullOrEmpty(_txtAcount))
            {
                var shop = this.Presenter.GetShopBySysIdAndAcount(_txtAcount);
                if (shop == null)
                {
                    isnew = false;
                }
                else
                {
                    if (shop.Appkey == IxvonexAppInfo.NewAliAppKey)
                    {
                        isnew = true;
                    }
                    else
                    {
                        if (shop.OrderDeadLine < DateTime.Now && shop.OrderDeadLine > DateTime.MinValue)
                        {
                            isnew = true;
                        }
                        else
                        {
                            isnew = false;
                        }
                    }


                }
            }
            return isnew;
        }



        #region IShopIxvonexView 成员
        /// <summary>
        /// 保存成功
        /// </summary>
        public void OnSaveSuc()
        {
            // Setting DialogResult ends the ShowDialog call in the show method, which then returns
            // true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 保存失败
        /// </summary>
        /// <param name="viewEntity">带异常的视图实体</param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // The presenter can pass null, in which case nothing is shown; otherwise errors are
            // read from the form's own ViewEntity, the instance btnSave_Click handed to the
            // presenter.
            if (viewEntity == null)
                return;
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        public bool ShowViewForAddShop()
        {
            chkpay.Visible = false;
            chkpay.Checked = true;
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";//用户名
            this.txtAuthCode.Text = "";
            this.txtShopName.Text = "";
            // Assigning null makes the getter create a fresh entity bound to the controls on next
            // access, so no values carry over from an earlier edit.
            this.ViewEntity = null;
            _hasClickOrder = false;
            // Blocks until the form closes; only OnSaveSuc sets OK, so Cancel or the window's
            // close box yields false.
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
        /// 以编辑模式显示界面
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        /// <returns>true-编辑成功; false-取消</returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            chkpay.Visible = false;
            // In edit mode the account box is locked and shows SsUserName, while _txtAcount keeps
            // Acount for the lookup in isNewUrl.
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.SsUserName;
            _txtAcount = viewEntity.Acount;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txtShopName.Text = viewEntity.ShopName;
            chkpay.Checked = true;

            // The setter binds this entity to the controls; BaseCheck later compares a parsed
            // nickname against its SsUserName.
            this.ViewEntity = viewEntity;
            _hasClickOrder = false;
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

        public IShopIxvonexPresenter Presenter { get; set; }

        #endregion

        #region 内部成员

        /// <summary>
        /// Links entity properties to controls by name so validation errors can be shown on the
        /// matching control.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
        }
        #endregion

        /// <summary>
        /// 视图实体
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Created on first access and bound immediately, so every caller works on the same
                // control-bound entity.
                if (this._viewEntity == null)
                {
                    this._viewEntity = new ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(this._viewEntity);
                }
                return this._viewEntity;
            }
            set
            {
                this._viewEntity = value;
                // Assigning null is allowed: registration skips it and the next get builds a new
                // entity.
                this.RegisterCtlToShopViewEntity(this._viewEntity);
            }
        }

        // 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userNick = string.Empty;
            string refreshToken = string.Empty;
            // Placeholders only; BaseCheck assigns every out value before returning.
            DateTime endTime = DateTime.Now;
            string userName = string.Empty;
            DateTime refreshEndTime = DateTime.Now;
            bool isHasExpiryInfo = false;
            bool isBaseChecckOk = BaseCheck(out isHasExpiryInfo, out token, out userNick, out userName, out endTime, out refreshToken, out refreshEndTime);
            // BaseCheck returns false only on a nickname mismatch; a JSON parse error still lets
            // the save proceed.
            if (!isBaseChecckOk)
                return;

            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();  //店铺名称
            // The memberId parsed from JSON wins; otherwise an existing Acount is kept and the
            // typed account is used only when Acount is empty, so editing never overwrites it from
            // the text box.
            if (!string.IsNullOrEmpty(userName))
            {
                this.ViewEntity.Acount = userName;
            }
            else
            {
                if (string.IsNullOrEmpty(this.ViewEntity.Acount))
                {
                    this.ViewEntity.Acount = this.txtAcount.Text.Trim();
                }
            }
            // Either the whole trimmed text or the parsed access_token value.
            this.ViewEntity.AuthCode = token;
            // The same checkbox picks the client_id placed in the authorization URL, so key and
            // secret follow that choice.
            if (chkpay.Checked)
            {
                this.ViewEntity.AppKey = IxvonexAppInfo.NewAliAppKey;
                this.ViewEntity.AppSecret = IxvonexAppInfo.NewAliSeckey;
            }
            else
            {
                this.ViewEntity.AppKey = IxvonexAppInfo.AliAppKey;
                this.ViewEntity.AppSecret = IxvonexAppInfo.AliSeckey;
            }
            this.ViewEntity.SysId = 7;
            // Expiry fields come only from JSON input; for a plain token the stored nickname,
            // refresh token and times are left as they were. The refresh token is kept in SsPwd.
            if (isHasExpiryInfo)
            {
                this.ViewEntity.SsUserName = userNick;
                this.ViewEntity.SsPwd = refreshToken;
                this.ViewEntity.R2_expires_in = endTime;
                this.ViewEntity.W2_expires_in = refreshEndTime;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }
            IShopPresenter presenter = this.Presenter;
            presenter.OnSave(this.ViewEntity);
        }

        private bool BaseCheck(out bool hasExpiryInfo, out string token, out string userNick, out string userName, out DateTime endTime, out string refreshToken, out DateTime refreshEndTime)
        {
            bool checkResult = true;
            hasExpiryInfo = false;
            token = string.Empty;
            userNick = string.Empty;
            userName = string.Empty;
            endTime = DateTime.Now;
            refreshEndTime = DateTime.Now;
            refreshToken = string.Empty;

            // Input is treated as JSON only if it contains the literal "access_token": key;
            // anything else, even empty text, becomes the token and the check passes.
            string authCode = this.txtAuthCode.Text.Trim();
            if (authCode.IndexOf("\"access_token\":", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = authCode;
                return checkResult;
            }

            try
            {
                // A missing key yields null and reading Value throws; the catch below then leaves
                // the outputs parsed so far, hasExpiryInfo false and the result true.
                Newtonsoft.Json.Linq.JObject resObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(authCode);

                //userName
                Newtonsoft.Json.Linq.JValue userNameObj = (Newtonsoft.Json.Linq.JValue)resObj["memberId"];
                userName = Renrafen.CommonUtil.DataConvert.ToString(userNameObj.Value);

                //token
                Newtonsoft.Json.Linq.JValue tokenObj = (Newtonsoft.Json.Linq.JValue)resObj["access_token"];
                token = Renrafen.CommonUtil.DataConvert.ToString(tokenObj.Value);

                //userNick
                Newtonsoft.Json.Linq.JValue userNickObj = (Newtonsoft.Json.Linq.JValue)resObj["resource_owner"];
                userNick = Renrafen.CommonUtil.DataConvert.ToString(userNickObj.Value);

                //endtime
                Newtonsoft.Json.Linq.JValue endtimeObj = (Newtonsoft.Json.Linq.JValue)resObj["expires_in"];
                // expires_in is a count of seconds from now; 36000 gives an expiry ten hours
                // ahead.
                endTime = System.DateTime.Now.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(endtimeObj.Value));

                //refreshToken
                Newtonsoft.Json.Linq.JValue refreshtokenObj = (Newtonsoft.Json.Linq.JValue)resObj["refresh_token"];
                refreshToken = Renrafen.CommonUtil.DataConvert.ToString(refreshtokenObj.Value);

                //refreshEndTime
                Newtonsoft.Json.Linq.JValue refreshEndTimeObj = (Newtonsoft.Json.Linq.JValue)resObj["refresh_token_timeout"];
                string refreshEndTimeInfo = Renrafen.CommonUtil.DataConvert.ToString(refreshEndTimeObj.Value);
                // The length test applies to the raw text and decoding follows; the first 17
                // decoded characters must match the pattern exactly or ParseExact throws. A
                // shorter value leaves refreshEndTime at now.
                if (!string.IsNullOrEmpty(refreshEndTimeInfo) && refreshEndTimeInfo.Length >= 17)
                {
                    refreshEndTime = DateTime.ParseExact(System.Web.HttpUtility.UrlDecode(refreshEndTimeInfo).Substring(0, 17), "yyyyMMddHHmmssfff", null);
                }
                // Set only after every field above parsed without error.
                hasExpiryInfo = true;
                //验证是否自动对应正确的阿里巴巴账号
                if (!this.ViewEntity.SsUserName.Contains("?") && !this.ViewEntity.SsUserName.Contains("？") && !string.IsNullOrEmpty(this.ViewEntity.SsUserName) && userNick != this.ViewEntity.SsUserName)
                {
                    checkResult = false;
                    XtraMessageBox.Show("阿里巴巴店铺信息和授权码不匹配。 " + Environment.NewLine + "请务必使用当前阿里巴巴店铺\"" + this.ViewEntity.SsUserName + "\"，以获取与当前阿里巴巴店铺匹配的授权信息!");
                }
                else
                {
                    this.txtAcount.Text = userNick;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and the method reports success.
                Log.WriteLog("解释阿里巴巴授权码时出错", ex);
            }
            return checkResult;

        }


        // 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string newOrderUrl = GetOrderUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(newOrderUrl);
            // Lets the next authorization request skip the logout step.
            _hasClickOrder = true;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            if (!_hasClickOrder)
            {
                // Opens logout in the browser and sleeps one second on the UI thread, freezing the
                // form meanwhile.
                string logoutUrl = "http://login.1688.com//member/logout.htm";
                UrlUtil.OpenUrlUseDefaultBrowser(logoutUrl);
                System.Threading.Thread.Sleep(1000);
            }

            string getAuthUrl = string.Empty;

            if (chkpay.Checked)
            {
                IDictionary<string, string> dict2 = new Dictionary<string, string>();
                dict2.Add("client_id", IxvonexAppInfo.NewAliAppKey);
                dict2.Add("site", "china");
                dict2.Add("redirect_uri", IxvonexAppInfo.NewCallbackUrl);
                dict2.Add("state", "test");
                // The signature covers the four entries added before it; _aop_signature itself is
                // not in the signed text.
                dict2.Add("_aop_signature", Signature("", dict2, IxvonexAppInfo.NewAliSeckey));

                getAuthUrl = @"https://auth.1688.com/auth/authorize.htm?";
                // Each pair is appended through AddParmToUrl in the dictionary's enumeration
                // order.
                foreach (var key in dict2.Keys)
                {
                    getAuthUrl = UrlUtil.AddParmToUrl(getAuthUrl, key, dict2[key]);
                }
            }
            else
            {
                IDictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("client_id", IxvonexAppInfo.AliAppKey);
                dict.Add("site", "china");
                dict.Add("redirect_uri", IxvonexAppInfo.CallbackUrl);
                dict.Add("state", "test");
                dict.Add("_aop_signature", Signature("", dict, IxvonexAppInfo.AliSeckey));

                getAuthUrl = @"https://auth.1688.com/auth/authorize.htm?";
                foreach (var key in dict.Keys)
                {
                    getAuthUrl = UrlUtil.AddParmToUrl(getAuthUrl, key, dict[key]);
                }
            }

            UrlUtil.OpenUrlUseDefaultBrowser(getAuthUrl);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first so a failed or empty read leaves the box empty; clipboard exceptions
            // are swallowed and treated as no data.
            this.txtAuthCode.Text = "";
            string cbText = null;
            try
            {
                cbText = Clipboard.GetText();
            }
            catch { }
            if (!string.IsNullOrEmpty(cbText))
            {
                this.txtAuthCode.Text = cbText;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Config entry with a built-in fallback when it is missing.
            string url = AppConfig.GetConfig("AppConfig", "Ixvonex", "HowToGetIxvonexAuthCode");
            if (string.IsNullOrEmpty(url))
            {
                url = "http://www.quarovo.com/help/3961.html";
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            //账号转成半角
            string newAcount = ToDBC(this.txtAcount.Text);
            // Writing Text re-enters this handler, but the second pass finds nothing to convert
            // and does not write again.
            if (newAcount != this.txtAcount.Text)
            {
                this.txtAcount.Text = newAcount;
            }
            // 店铺名称自动填充
            string shopName = this.txtShopName.Text.Trim();
            const string prefix = "阿里巴巴_";
            if (shopName.Length >= prefix.Length)
            {
                if (shopName.IndexOf(prefix, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    shopName = shopName.Substring(prefix.Length);
                }
            }
            // The shop name is overwritten when empty or when, without the prefix, it differs from
            // the account by one trailing character, meaning it still follows the account. Typing
            // "abc" to "abcd" with shop name prefix+"abc" gives prefix+"abcd"; a name the user
            // changed freely is kept.
            if (shopName.Length == 0 || (newAcount.IndexOf(shopName, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length + 1 == newAcount.Length || shopName.IndexOf(newAcount, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length == newAcount.Length + 1))
            {
                this.txtShopName.Text = prefix + newAcount;
            }
        }
        /// <summary>
        /// 转半角的函数(DBC case)
        /// 全角空格为12288，半角空格为32
        /// 其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        private string ToDBC(string input)
        {
            // Full-width 'Ａ' (65313) minus 65248 gives 65, 'A'; characters outside the range pass
            // unchanged.
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++) 
            {
                if (c[i] == 12288)
                { 
                    c[i] = (char)32; 
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375) c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }


        /// <summary>
        /// Joins each key with its value, sorts these strings with the default comparer, prefixes
        /// signatureUrl and signs the result with HMAC-SHA1 keyed by the UTF-8 secret, returning 40
        /// uppercase hex digits. For client_id=k and site=china the signed text is
        /// "client_idksitechina".
        /// </summary>
        public string Signature(string signatureUrl, IDictionary<string, string> parameters, string secret)
        {
            string result = string.Empty;
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, string> keyValuePair in parameters)
            {
                list.Add(keyValuePair.Key + keyValuePair.Value);
            }
            list.Sort();
            string text = signatureUrl;
            foreach (string value in list)
            {
                text += value;
            }
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(secret);
            System.Security.Cryptography.HMACSHA1 hMACSHA = new System.Security.Cryptography.HMACSHA1(bytes);
            hMACSHA.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            byte[] hash = hMACSHA.Hash;
            result = System.BitConverter.ToString(hash).Replace("-", string.Empty).ToUpper();
            return result;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Builds the same URL as the checked branch of btnGetAuthCode_Click, always with the
            // new key set whatever chkpay says, and copies it instead of opening it.
            IDictionary<string, string> dict2 = new Dictionary<string, string>();
            dict2.Add("client_id", IxvonexAppInfo.NewAliAppKey);
            dict2.Add("site", "china");
            dict2.Add("redirect_uri", IxvonexAppInfo.NewCallbackUrl);
            dict2.Add("state", "test");
            dict2.Add("_aop_signature", Signature("", dict2, IxvonexAppInfo.NewAliSeckey));

            string getAuthUrl = @"https://auth.1688.com/auth/authorize.htm?";
            foreach (var key in dict2.Keys)
            {
                getAuthUrl = UrlUtil.AddParmToUrl(getAuthUrl, key, dict2[key]);
            }

            Clipboard.SetDataObject(getAuthUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
    }
}
