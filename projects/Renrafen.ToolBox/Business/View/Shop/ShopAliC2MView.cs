/*
 * Runs a modal dialog that collects a shop's account, display name and authorization code for the
 * 1688 C2M site and passes them to the presenter. The caller opens it with ShowViewForAddShop or
 * ShowViewForEditShop. Both reset the fields and the bound ShopViewEntity, and return true only
 * when OnSaveSuc has set DialogResult to OK. Three handlers build the same signed authorize URL;
 * they open it in the browser or copy it, and the user pastes the returned code back. On save,
 * BaseCheck takes the code as a bare token or parses it as JSON, and btnSave_Click copies the
 * results into the entity before calling Presenter.OnSave.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;

using System.Security.Cryptography;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopAliC2MView : DevExpress.XtraEditors.XtraForm, IShopAliC2MView
    {
        /// <summary>
        /// Backing field for ViewEntity; null means the next read creates a fresh entity.
        /// </summary>
        ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Set by btnOrder_Click and reset to false each time the dialog is shown.
        /// </summary>
        bool _hasClickOrder = false;
        string _txtAcount = string.Empty;
        public ShopAliC2MView()
        {
            InitializeComponent();
            // The icon is assigned after InitializeComponent, so the designer settings cannot
            // overwrite it.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Builds the 1688 OAuth authorize URL. The signature is computed before the _aop_signature
        /// entry is added, so it covers only the four other parameters. btnGetAuthCode_Click and
        /// linkLabel1_LinkClicked build the same URL inline.
        /// </summary>
        private string GetOrderUrl()
        {
            IDictionary<string, string> paraDic = new Dictionary<string, string>();
            paraDic.Add("client_id", IxvonexAppInfo.AliC2MAppKey); //必须
            paraDic.Add("site", "c2m");       //必须

            paraDic.Add("redirect_uri", IxvonexAppInfo.AliC2MCallbackUrl);
            paraDic.Add("state", "test");
            paraDic.Add("_aop_signature", Signature("", paraDic, IxvonexAppInfo.AliC2MSeckey));

            string url = "https://auth.1688.com/oauth/authorize?";
            foreach (string key in paraDic.Keys)
            {
                url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, key, paraDic[key]);
            }

            return url;
        }

        #region IView 成员
        public void OnSaveSuc()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null argument shows nothing. Otherwise the errors are taken from the view's own
            // entity, not from the argument.
            if (viewEntity == null) return;

            ErrInfoShow.ShowError(this.ViewEntity);
        }

        #endregion

        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            // The account is cleared before the shop name. Clearing it runs
            // txtAcount_EditValueChanged, which can fill in the prefix-only shop name, and the
            // next line then empties that.
            this.txtAcount.Text = "";
            this.txtAuthCode.Text = "";
            this.txtShopName.Text = "";
            // Assigning null makes the next ViewEntity read create and bind a new entity, so a
            // previous shop's data is not reused.
            this.ViewEntity = null;
            _hasClickOrder = false;

            // Blocks until the form closes; only OnSaveSuc sets DialogResult to OK, while Cancel
            // or the close box leave it otherwise.
            this.ShowDialog();

            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                return true;
            else
                return false;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false;
            // The disabled account box shows SsUserName, while the entity keeps its own Acount,
            // which btnSave_Click preserves unless the pasted code carries a memberId.
            this.txtAcount.Text = viewEntity.SsUserName;
            _txtAcount = viewEntity.Acount;
            
            this.txtAuthCode.Text = viewEntity.AuthCode;
            // The stored shop name is set after the account, so it replaces any name the account
            // change handler filled in.
            this.txtShopName.Text = viewEntity.ShopName;
            this.ViewEntity = viewEntity;
            _hasClickOrder = false;

            this.ShowDialog();

            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Must be set before Save is clicked, because btnSave_Click calls OnSave on it without a
        /// null check.
        /// </summary>
        public IShopAliC2MPresenter Presenter { get; set; }

        /// <summary>
        /// Both the getter and the setter run RegisterCtlToShopViewEntity, so every entity this
        /// view holds is linked to the input controls.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                this.RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
    
        #region RegisterCtlToShopViewEntity
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // Links the Acount, AuthCode and ShopName properties to the text boxes that edit them.
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);

            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);

        }
        #endregion

        #region btnSave_Click
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userNick = string.Empty;
            string ssUserName = string.Empty;
            DateTime tokenEndTime = DateTime.Now;
            string refreshToken = string.Empty;
            DateTime refreshTokenEndTime = DateTime.Now;

            bool hasExpiryInfo;
            // The arguments are not in the parameter order: ssUserName receives BaseCheck's
            // userNick (resource_owner), and userNick receives its userName (memberId).
            bool bl = this.BaseCheck(out hasExpiryInfo, out token, out ssUserName, out userNick, out tokenEndTime ,out refreshToken, out refreshTokenEndTime);
            if (!bl)
            {
                return;
            }

            // This is read after BaseCheck, so it includes any shop name rewritten when BaseCheck
            // set the account text.
            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();

            // Account priority: the memberId from a JSON code first, then an account the entity
            // already holds, and only then the text box.
            if(!string.IsNullOrEmpty(userNick))
            {
                this.ViewEntity.Acount = userNick;
            }
            else if(string.IsNullOrEmpty(this.ViewEntity.Acount))
            { 
                this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            }
            
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.AppKey = IxvonexAppInfo.AliC2MAppKey;
            this.ViewEntity.AppSecret = IxvonexAppInfo.AliC2MSeckey;
            this.ViewEntity.SysId = 51;
            // Without parsed expiry data, SsUserName, SsPwd and both expiry times keep whatever
            // the entity already held.
            if (hasExpiryInfo)
            {
                this.ViewEntity.SsUserName = ssUserName;
                // The refresh token is stored in the SsPwd property.
                this.ViewEntity.SsPwd = refreshToken;
                this.ViewEntity.R2_expires_in = tokenEndTime;
                this.ViewEntity.W2_expires_in = refreshTokenEndTime;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }

            ShopViewEntity postViewEntity = this.ViewEntity;
            // The presenter reports back through OnSaveSuc or OnSaveFail; the dialog stays open
            // until OnSaveSuc runs.
            this.Presenter.OnSave(postViewEntity);
        }

        /// <summary>
        /// 检查授权码，如果是JSON格式则从中分析出账号、令牌和过期时间
        /// </summary>
        /// <param name="userNick">返回授权码中的resource_owner</param>
        /// <param name="userName">返回授权码中的memberId</param>
        /// <param name="endTime">返回授权码最终的过期时间</param>
        /// <returns></returns>
        private bool BaseCheck(out bool hasExpiryInfo,out string token, out string userNick, out string userName, out  DateTime endTime,out string refreshToken, out DateTime refreshEndTime)
        {
            bool isOK = true;

            hasExpiryInfo = false;
            token = string.Empty;
            userNick = string.Empty;
            userName = string.Empty;
            endTime = DateTime.Now;
            refreshEndTime = DateTime.Now;
            refreshToken = string.Empty;
            
            string authCode = this.txtAuthCode.Text.Trim();
            // Any text without a JSON access_token key (matched ignoring case) is accepted as the
            // token unchanged, and nothing is validated.
            if (authCode.IndexOf("\"access_token\":", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = authCode;
                return isOK;
            }

            // A missing key makes jVal null, and a non-object text fails the JObject cast. Both
            // throw into the catch below, which leaves any values read earlier in place and
            // hasExpiryInfo false.
            try
            {
                Newtonsoft.Json.Linq.JObject jOjbect = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(authCode);
                Newtonsoft.Json.Linq.JValue jVal;

                /*授权码的格式
                resource_owner、memberId、access_token、expires_in、refresh_token、refresh_token_timeout
                */
                jVal = (Newtonsoft.Json.Linq.JValue)jOjbect["memberId"];
                userName = DataConvert.ToString(jVal.Value);

                jVal = (Newtonsoft.Json.Linq.JValue)jOjbect["access_token"];
                token = DataConvert.ToString(jVal.Value);

                jVal = (Newtonsoft.Json.Linq.JValue)jOjbect["resource_owner"];
                userNick = DataConvert.ToString(jVal.Value);

                jVal = (Newtonsoft.Json.Linq.JValue)jOjbect["expires_in"];
                // The lifetime is counted from the moment Save is clicked; for example, expires_in
                // 36000 gives a time ten hours later.
                endTime = DateTime.Now.AddSeconds(DataConvert.ToDouble(jVal.Value));

                jVal = (Newtonsoft.Json.Linq.JValue)jOjbect["refresh_token"];
                refreshToken = DataConvert.ToString(jVal.Value);

                jVal = (Newtonsoft.Json.Linq.JValue)jOjbect["refresh_token_timeout"];
                string strRefreshEndTime = DataConvert.ToString(jVal.Value);
                // The length is checked on the raw text, before URL decoding. Only the first 17
                // characters are parsed: year, month, day, hour, minute, second and three
                // millisecond digits. Trailing characters are dropped.
                if (!string.IsNullOrEmpty(strRefreshEndTime) && strRefreshEndTime.Length >= 17)
                {
                    refreshEndTime = DateTime.ParseExact(HttpUtility.UrlDecode(strRefreshEndTime).Substring(0,17), "yyyyMMddHHmmssfff", null);
                }

                hasExpiryInfo = true;
                // Setting the account text runs txtAcount_EditValueChanged, which can rewrite the
                // shop name before btnSave_Click reads it.
                txtAcount.Text = userNick;
            }
            catch (Exception ex)
            {
                Log.WriteLog("解释阿里巴巴授权码时出错", ex);
            }

            return isOK;
        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // The authorize URL is opened in the browser, and the user then copies the code from
            // that page.
            string url = GetOrderUrl();
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            _hasClickOrder = true;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = string.Empty;

            IDictionary<string, string> paraDic = new Dictionary<string, string>();
            paraDic.Add("client_id", IxvonexAppInfo.AliC2MAppKey); //必须
            paraDic.Add("site", "c2m");       //必须

            paraDic.Add("redirect_uri", IxvonexAppInfo.AliC2MCallbackUrl);
            paraDic.Add("state", "test");
            paraDic.Add("_aop_signature", Signature("", paraDic, IxvonexAppInfo.AliC2MSeckey));

            url = "https://auth.1688.com/oauth/authorize?";
            foreach (string key in paraDic.Keys)
            {
                url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, key, paraDic[key]);
            }

            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);

        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared first, so an empty or unreadable clipboard leaves no stale code.
            this.txtAuthCode.Text = "";
            string authCode = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard; that case is treated like an empty clipboard.
                authCode = Clipboard.GetText();
            }
            catch
            {

            }

            if (!string.IsNullOrEmpty(authCode))
            {
                this.txtAuthCode.Text = authCode;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A configured help address takes priority; the fixed address below is used only when
            // the setting is missing or empty.
            string url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig","Ixvonex","HowToGetIxvonexAuthCode");
            if(string.IsNullOrEmpty(url))
            {
                url = "http://www.shop-help.example/help/3961.html";
            }
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #region 中文字符处理
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            //全角转半角
            string acount = ToDBC(this.txtAcount.Text);
            // The text is only written back when the conversion changed it. The write re-enters
            // this handler, and the second pass finds nothing to convert, which ends the
            // recursion.
            if (acount != this.txtAcount.Text)
            {
                this.txtAcount.Text = acount;
            }

            //旺旺号改变时，如果“网店名称”与原来的旺旺号相同或为空，则自动将“网店名称”改为新的旺旺号
            string shopName = this.txtShopName.Text.Trim();
            string shopNameBase = "阿里淘工厂_";
            // The shop-name prefix is stripped before comparing, so "阿里淘工厂_ab" is compared as
            // "ab".
            if (shopName.Length >= shopNameBase.Length)
            {
                if (shopName.IndexOf(shopNameBase, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    shopName = shopName.Substring(shopNameBase.Length);
                }
            }
            // The shop name follows the account when it is empty, or differs from the account by
            // one trailing character, ignoring case. For example, account "abc" with name "ab"
            // passes the second test, since 2 + 1 = 3, and the name becomes the prefix plus "abc".
            if (shopName.Length == 0 ||
                (acount.IndexOf(shopName, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length + 1 == acount.Length)
                ||
                (shopName.IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length == acount.Length + 1)
                )
            {
                this.txtShopName.Text = shopNameBase + acount;
            }
        }

        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // A full-width space becomes an ASCII space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Other full-width forms move down by 65248 into the ASCII range, so full-width
                // 'Ａ' (65313) becomes 'A' (65).
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        } 
        #endregion

        /// <summary>
        /// Concatenates each key with its value, sorts those strings with the default comparer, and
        /// appends them to signatureUrl. The result is signed with HMAC-SHA1 keyed by the UTF-8
        /// secret. The output is 40 upper-case hex digits.
        /// </summary>
        public string Signature(string signatureUrl, IDictionary<string, string> parameters, string secret)
        {
            string result = string.Empty;

            List<string> list = new List<string>();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                list.Add(kv.Key + kv.Value);
            }
            // Sorting makes the signature independent of dictionary order. With the four OAuth
            // entries the order is client_id, redirect_uri, site, state.
            list.Sort();
            string query = signatureUrl;
            foreach (string item in list)
            {
                query += item;
            }
            var encoding = System.Text.Encoding.UTF8; 
            byte[] bytes = encoding.GetBytes(secret);

            HMACSHA1 hmacsha1 = new HMACSHA1(bytes);
            hmacsha1.ComputeHash(encoding.GetBytes(query));
            byte[] hashBytes = hmacsha1.Hash;
            result = BitConverter.ToString(hashBytes).Replace("-", string.Empty).ToUpper();

            return result;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IDictionary<string, string> paraDic = new Dictionary<string, string>();
            paraDic.Add("client_id", IxvonexAppInfo.AliC2MAppKey); //必须
            paraDic.Add("site", "c2m");       //必须

            paraDic.Add("redirect_uri", IxvonexAppInfo.AliC2MCallbackUrl);
            paraDic.Add("state", "test");
            paraDic.Add("_aop_signature", Signature("", paraDic, IxvonexAppInfo.AliC2MSeckey));

            string url = "https://auth.1688.com/oauth/authorize?";
            foreach (string key in paraDic.Keys)
            {
                url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, key, paraDic[key]);
            }

            // The URL is copied rather than opened, so the user can paste it into a browser of
            // their choice.
            Clipboard.SetDataObject(url);

            DevExpress.XtraEditors.XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");

        }

    }
}
