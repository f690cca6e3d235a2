/*
 * Drives a dialog that adds or edits a shop record on a platform whose API exchanges a pasted
 * authorization code for access tokens. On save, the form checks its inputs and pulls the code out
 * of the pasted text. It then signs a token.create request with an MD5 digest, fetches it through
 * a retrying GET, and copies the returned tokens, expiries and shop id into the view entity. It
 * uploads them encrypted before handing the entity to the presenter's OnSave. In edit mode the
 * get-code button first asks the presenter for a token already stored on the server; when one is
 * accepted, IsToken makes saving skip the code exchange.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text;
using System.Security.Cryptography;
using System.Net;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopDYXDCJDDView : XtraForm, IShopDYXDCJDDView
    { 

        public bool Turn { get; set; }
        public ShopDYXDCJDDView()
        {
            InitializeComponent();
            //图标          
            this.Icon = ToolServer.ToolBoxIcon;
        }
        
        /// <summary>
        /// Closing with DialogResult OK is what makes ShowViewForAddShop or ShowViewForEditShop
        /// return true once ShowDialog unblocks.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// A null entity is ignored; otherwise the entity's pending error message is shown and then
        /// cleared on the entity.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            object control;
            string error = viewEntity.GetError(out control);

            XtraMessageBox.Show(error);
            viewEntity.ClearError();
        }

        /// <summary>
        /// 新建店铺页面
        /// </summary>
        /// <returns>true-保存成功；false-取消</returns>
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// True only in edit mode; it lets btnGetAuthCode_Click try the server-stored token before
        /// opening the browser.
        /// </summary>
        private bool NewGetToken = false;
        /// <summary>
        /// Set by SetToken when a server token was applied; while true, SaveShopViewEntity treats
        /// the text box as already holding a token and skips the code exchange.
        /// </summary>
        private bool IsToken = false;
        private bool GetNewAuthCode = false;
        /// <summary>
        /// Resets the flags and fields for a fresh shop; assigning null to ViewEntity makes the
        /// next getter access build a new entity bound to the controls.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            NewGetToken = false;
            IsToken = false;
            txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.ViewEntity = null;

            // ShowDialog blocks until the form closes; only OnSaveSuc sets OK, so cancelling or
            // closing yields false.
            this.ShowDialog();
            if(this.DialogResult==DialogResult.OK)
            { 
                return true;
            }
            else
            {
                return false;
            }
        
        }

        /// <summary>
        /// 编辑页面
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns>true-保存成功；false-取消</returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            Turn = false;
            // Enables the server-token lookup, which still needs the entity to carry an AppKey
            // from an earlier token exchange.
            NewGetToken = true;
            IsToken = false;
            txtAcount.Enabled = true;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.ViewEntity = viewEntity;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 视图实体操作
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            // Created lazily so every read returns an entity already bound to the shop-name
            // control.
            get
            {
                if (null == _viewEntity)
                {
                    _viewEntity = new ShopViewEntity();
                    //关联ViewEntity与控件                  
                    RegisterCtlToShopViewEntity(_viewEntity);
                }

                return _viewEntity;
            }
            set
            {
                // A null value is stored as is; RegisterCtlToShopViewEntity returns early, and the
                // getter replaces it on next use.
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// 登记控件与视图实体的关系
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
        }

        /// <summary>
        /// 业务逻辑处理器
        /// </summary>
		public IShopDYXDCJDDPresenter Presenter { get; set; }


        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "https://fuwu.jinritemai.com/detail?service_id=YOUR_SERVICE_ID";

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string error;
            // SaveShopViewEntity reports validation and token-exchange failures through error; an
            // empty string means the entity is ready to save.
            ShopViewEntity viewEntity = SaveShopViewEntity(out error);
            if (!string.IsNullOrEmpty(error))
            {

                XtraMessageBox.Show(error);
                return;
            }

            this.Presenter.OnSave(viewEntity);
            
        }

        /// <summary>
        /// Returns an empty string on success, otherwise a message for the user; any exception,
        /// including a failed parse of the response, is logged and reported as a generic failure.
        /// </summary>
        private string CheckToken(ShopViewEntity shop)
        {
            String listingim = "";
            try
            {
                string client_key = DYXDCJDDAppInfo.Application_AppKey;
                string client_secret = DYXDCJDDAppInfo.Application_AppSecret;
                string resultData = "";
                string code = shop.AuthCode;
                if (string.IsNullOrEmpty(code))
                {
                    listingim = "授权码为空!";
                    return listingim;
                }
                // The same timestamp string goes into both the signature and the query, so the two
                // must stay in step.
                string _t = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string _param = "{\"code\":\"" + code + "\",\"grant_type\":\"authorization_code\"}";
                // Fills the entity only when the response has err_no "0" and message "success" and
                // the returned shop name matches the one the user entered.
                string sign = GetSign(client_key, client_secret, _param, _t);
                string url = String.Format("https://openapi-fxg.jinritemai.com/token/create?app_key={0}&method=token.create&param_json={1}&timestamp={2}&v=2&sign={3}", client_key, _param, _t, sign);
                // HttpGet returns an empty string after four failed attempts; deserializing that
                // yields null, and the indexer then throws into the catch below.
                resultData = HttpGet(SdkSupport.MarketUrl.Of("douyin", url));
                JObject json = (JObject)JsonConvert.DeserializeObject(resultData);

                if (json["err_no"]!=null && json["message"]!=null)
                {
                    if (json["err_no"].ToString() == "0" && json["message"].ToString() == "success")
                    {
                        if (!CheckShopName(json["data"]["shop_name"].ToString(),shop))
                        {
                            listingim = "抖音店铺信息和授权码不匹配。 " + System.Environment.NewLine + "请务必使用当前店铺名称\"" + json["data"]["shop_name"].ToString() + "\"，以获取与当前名称匹配的授权信息!";
                            return listingim;
                        }
                        shop.AuthCode = json["data"]["access_token"].ToString();
                        // expires_in is in seconds, so a value of 604800 puts the access-token
                        // expiry seven days from now.
                        shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(json["data"]["expires_in"].ToString()));
                        shop.AppSecret = json["data"]["refresh_token"].ToString();
                        // The refresh-token expiry is not read from the response; it is fixed at
                        // fourteen days from now.
                        shop.W2_expires_in = DateTime.Now.AddDays(14);
                        shop.AppKey = json["data"]["shop_id"].ToString();
                        shop.HasExpiryInfo = true;
                        // Runs only after every field above is set, because uploadServer encrypts
                        // AuthCode and AppSecret from this entity.
                        uploadServer(shop);

                    }
                    else
                    {
                        if (json["code"].ToString() == "50001")
                        {
                            listingim = "授权码已过期,请重新获取授权码!";
                            return listingim;
                        }
                        listingim = json["message"].ToString();
                        return listingim;
                    }
                }
                else
                {
                    listingim = "获取授权码失败!";
                    return listingim;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                listingim = "获取授权失败!";
                return listingim;
            }
            return listingim;
        }

        private string GetSign(string appkey, string appsecret, string param, string timestamp)
        {          
            // The signing string is the secret, then each parameter name followed by its value in
            // the order app_key, method, param_json, timestamp, v, then the secret again; it must
            // match the query built in CheckToken.
            string base_string =appsecret + "app_key" + appkey + "methodtoken.createparam_json" + param + "timestamp"+timestamp+"v2" + appsecret;
            return ConvertMD5(base_string);
        }

        /// <summary>
        /// 字符串转换为md5摘要（小写16进制）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string ConvertMD5(string str)
        {

            string outStr = string.Empty;
            MD5 md5 = new MD5CryptoServiceProvider();
            Byte[] t = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            // A 16-byte MD5 digest becomes 32 hex characters, lowered here because
            // BytesTohexString emits uppercase.
            outStr = BytesTohexString(t);
            outStr = outStr.ToLower();
            return outStr;
        }
        /// <summary>  
        /// 字节数组转换为16进制表示的字符串  
        /// </summary>  
        public static string BytesTohexString(byte[] bytes)
        {
            // Null input yields an empty string rather than throwing.
            string ret = string.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("X2"));
                }
                ret = sb.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Both names are trimmed and compared by substring containment, so an account "AbcShop-1"
        /// matches an API name "AbcShop"; the account is checked first, then the shop name.
        /// </summary>
        public bool CheckShopName(string ApiShopName,ShopViewEntity shop)
        {
            
            if (shop.Acount.Trim().Contains(ApiShopName.Trim()))
            {
                return true;
            }
            else if (shop.ShopName.Trim().Contains(ApiShopName.Trim()))
            {
                return true;
            }
            else
                return false;
            
        }

        /// <summary>
        /// Checks account, shop name and auth-code text in that order and returns at the first
        /// empty one, so only one message is reported at a time.
        /// </summary>
        private ShopViewEntity SaveShopViewEntity(out string error)
        {
            error = "";
            ShopViewEntity viewEntity = this.ViewEntity;
           
            string AuthCode = txtAuthCode.Text.Trim();//授权码
            string ShopName = this.txtShopName.Text.Trim();//网店名
            string Acount = this.txtAcount.Text.Trim();//登录账号
            if (string.IsNullOrEmpty(Acount))
            {
                error = "请输入网店";
                return viewEntity;
            }

            if (string.IsNullOrEmpty(ShopName))
            {
                error = "请输入网店名称!";
                return viewEntity;
            }
            if (string.IsNullOrEmpty(AuthCode))
            {
                error = "未获取到授权码信息!";
                return viewEntity;
            }
            string a = txtAuthCode.Text.Trim();
            // Account and name are written to the entity before the code is parsed, so they
            // persist even when the code step fails.
            viewEntity.Acount = Acount;
            viewEntity.ShopName = ShopName;
            if (!IsToken)
            {
                // The pasted text is expected to be a redirect URL; for "...?code=ab12&state=x"
                // the text after "code=" is "ab12&state=x", and cutting at "&" leaves "ab12".
                int index = a.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    AuthCode = a.Substring(index + 5);
                    int index2 = AuthCode.IndexOf("&");
                    // Only a positive index cuts, so text ending right after "code=" leaves an
                    // empty code, which CheckToken rejects.
                    if (index2 > 0)
                    {
                        AuthCode = AuthCode.Substring(0, index2);
                    }
                }
                else
                {
                    error = "授权码不正确!";
                    return viewEntity;
                }                
             
                viewEntity.AuthCode = AuthCode;


                // The exchange result becomes the form's error, so a failed exchange stops
                // btnSave_Click before OnSave.
                error = CheckToken(viewEntity);

            }

            return viewEntity;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            
        }

        public string GetRedirectUrl()
        {
            string returnurl = "https://partner.shopeemobile.com/api/v1/shop/auth_partner?id=YOUR_PARTNER_ID&token=YOUR_PARTNER_TOKEN&redirect=http://callback.example/Shopee.aspx";

            return returnurl;
        }
        private void lnkGetAppKeyHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.example/help/5363.html";

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lnkGetAppSecretHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.example/help/5363.html";

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            txtAuthCode.Text = "";
            string result = null;
            try
            {
                result = Clipboard.GetText();
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(result))
            {
                txtAuthCode.Text = result;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "";
            url = "http://help.example/help/5363.html";

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public string HttpGet(string url)
        {
            string result = "";

            // The counter advances only in finally, giving four attempts whether an attempt
            // throws, returns an unusable body or succeeds.
            for (int i = 0; i <= 3; )
            {
                string html = "";
                HttpWebRequest RW = null;
                HttpWebResponse res = null;
                Stream s = null;
                StreamReader stream = null;

                try
                {
                    RW = UrlUtil.GetHttpWebRequest(url);
                    RW.Method = "GET";
                    RW.KeepAlive = false;
                    res = (HttpWebResponse)RW.GetResponse();
                    s = res.GetResponseStream();
                    stream = new StreamReader(s, Encoding.GetEncoding("utf-8"));
                    html = stream.ReadToEnd();

                    JObject json = (JObject)JsonConvert.DeserializeObject(html);

                    // A body counts as usable once it has err_no and message, even when those
                    // report an API error, so CheckToken sees the platform's own message.
                    if (!string.IsNullOrEmpty(html) && json["err_no"] != null && json["message"] != null)
                    {
                        result = html;
                        break;
                    }

                    // Waits one second only after a parsed but unusable response; an exception
                    // goes straight to the next attempt.
                    System.Threading.Thread.Sleep(1000);
                }
                catch(Exception ex )
                {
                    Log.WriteLog(ex);
                    Log.WriteLog(string.Format("获取抖音店铺token失败! 接口返回结果:{0}",html));
          

                }
                finally
                {
                    // Incremented here so the loop ends even when the body throws.
                    i += 1;
                    if (stream!=null)
                    {
                        stream.Close();
                        stream.Dispose();                        
                    }

                    if (s!=null)
                    {
                        s.Close();
                        s.Dispose();
                    }

                    if (res!=null)
                    {
                        res.Close();
                    }
                }
            }

            return result;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            IsToken = false;
            // The AppKey holds the shop id saved by an earlier exchange and is the key for the
            // server lookup; without it, or in add mode, the user is sent to the authorization
            // page.
            if (this.NewGetToken && this.ViewEntity != null && !string.IsNullOrEmpty(this.ViewEntity.AppKey))
            {
                string result = this.Presenter.GetServerToken(new Sys_shop()
                {
                    Appkey = this.ViewEntity.AppKey,
                });
                if (!string.IsNullOrEmpty(result))
                {
                    // Falls back to the browser when the stored token is malformed, rejected by
                    // CheckAuthCode or fails to decrypt.
                    if (!SetToken(this.ViewEntity, result))
                    {
                        OpenBrowser();
                    }
                }
                else
                {
                    OpenBrowser();
                }
            }
            else
            {
                OpenBrowser();
            }
        }

        private bool SetToken(ShopViewEntity shop, string result)
        {
            try
            {
                JObject json = (JObject)JsonConvert.DeserializeObject(result);

                // Requires a positive Id and all four token fields; anything else is treated as no
                // stored token.
                if (json != null
                   
                    && json["Id"] != null 
                    && DataConvert.ToInt(json["Id"])>0
                    && json["Access_token"] != null
                    && json["Expiretime"] != null
                    && json["Refresh_token"] != null
                    && json["Remark1"] != null
                    )
                {
                    if (this.Presenter.CheckAuthCode(RijndaelCrypt.DecryptTo(json["Access_token"].ToString())))
                    {
                        // Stored tokens are kept encrypted on the server, so both tokens are
                        // decrypted before use.
                        shop.AuthCode = RijndaelCrypt.DecryptTo(json["Access_token"].ToString());
                        shop.R2_expires_in = DataConvert.ToDateTime(json["Expiretime"]);
                        shop.AppSecret = RijndaelCrypt.DecryptTo(json["Refresh_token"].ToString());
                        shop.W2_expires_in = DataConvert.ToDateTime(json["Remark1"]);
                        shop.HasExpiryInfo = true;
                        // Must be set before the text box is filled, so the next save treats that
                        // text as a token instead of a code to parse.
                        IsToken = true;
                        this.txtAuthCode.Text = shop.AuthCode;
                        
                        XtraMessageBox.Show("自动获取授权成功!");

                        return true;
                    }
                }

             
                return false;
            }
            catch
            {
                return false;

            }
        }

        /// <summary>
        /// Only the two tokens are encrypted; the expiries, ids, account and password fields are
        /// passed to the presenter as they stand on the entity.
        /// </summary>
        public void uploadServer(ShopViewEntity shop)
        {
            Sys_shop s = new Sys_shop();           
            s.Appkey = shop.AppKey;
            s.Authcode = RijndaelCrypt.EncryptTo(shop.AuthCode)  ;
            s.Appsecret =  RijndaelCrypt.EncryptTo(shop.AppSecret);
          
            s.W2_expires_in = shop.W2_expires_in;
            s.R2_expires_in = shop.R2_expires_in;
            s.Sysid = shop.SysId;
            s.Sszgusername = shop.SsUserName;
            s.Password = shop.SsPwd; 
            s.Username = shop.Acount;
            this.Presenter.melledorPopAuthTokenRefresh(s);
            
        }

        void OpenBrowser()
        {

            UrlUtil.OpenUrlUseDefaultBrowser("https://fuwu.jinritemai.com/authorize?service_id=YOUR_SERVICE_ID");
        }

        /// <summary>
        /// Puts the same authorization link that OpenBrowser opens on the clipboard, for users
        /// whose default browser does not open.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Clipboard.SetDataObject("https://fuwu.jinritemai.com/authorize?service_id=YOUR_SERVICE_ID");
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            // Mirrors the account into the shop name while the name is empty or differs from the
            // account by one trailing character, compared case-insensitively.
            string toid = txtAcount.Text.Trim();
            bool sync = true;
            // With name "abc" and account now "abcd", the account starts with the name and is one
            // character longer, so the test fails and sync stays true.
            if (txtShopName.Text.Trim().Length > 0 && (toid.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) != 0 || txtShopName.Text.Trim().Length + 1 != toid.Length))
            {
                // With name "abcd" and account now "abc", the name starts with the account and is
                // one character longer, so the name follows the deletion; a name edited by hand
                // stops syncing.
                sync = txtShopName.Text.Trim().IndexOf(toid, StringComparison.OrdinalIgnoreCase) == 0 && txtShopName.Text.Trim().Length == toid.Length + 1;
            }
            if (sync)
            {
                this.txtShopName.Text = toid;
            }
        }

        private void btnOrder_Click_1(object sender, EventArgs e)
        {

        }

        private void btnPaste_Click_1(object sender, EventArgs e)
        {

        }
    }
}
