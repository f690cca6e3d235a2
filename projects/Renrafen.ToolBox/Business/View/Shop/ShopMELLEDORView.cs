/*
 * Runs the modal dialog that adds or edits a shop: the user enters an account, a shop name and a
 * pasted authorization text, and saving turns that text into an access token before the entity
 * goes to the presenter. On save, SaveShopViewEntity validates the fields and pulls out the code
 * parameter, then CheckToken signs a token request, fetches it through HttpGet with retries,
 * checks the returned shop name, stores tokens and expiry times on the entity and sends an
 * encrypted copy through uploadServer. In edit mode, btnGetAuthCode_Click can instead load a token
 * kept on the server by shop id; SetToken then sets IsToken so the next save skips the exchange.
 * ShowViewForAddShop and ShowViewForEditShop reset the flags and the entity before showing the
 * dialog, and they return true only when OnSaveSuc closed it with OK.
 */
using System;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;
using System.Threading;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.Service.Cache;
using System.Security.Cryptography;
namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 添加店铺界面
    /// </summary>
    internal partial class ShopMELLEDORView : XtraForm, Renrafen.ToolBox.Business.IView.Shop.IShopMELLEDORView
    {
        #region 构造函数
        /// <summary>
        /// 
        /// </summary>
        public ShopMELLEDORView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion
        #region 实现接口

        /// <summary>
        /// 
        /// </summary>
        public void OnSaveSuc()
        { 
            // This is the only place in this class that sets OK, so the ShowViewFor methods report
            // success only after this call.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            object errorObject = null;
            // The error object returned through the out parameter is not used; only the message
            // text is shown.
            string errMsg = viewEntity.GetError(out errorObject);
            DevExpress.XtraEditors.XtraMessageBox.Show(errMsg);
            // Clears the error after showing it, so the same message does not come back on a later
            // failure with the same entity.
            viewEntity.ClearError();
        }

        /// <summary>
        /// 添加店铺
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {
            // Add mode: NewGetToken stays false, so btnGetAuthCode_Click always opens the browser
            // and never asks the server for a stored token.
            NewGetToken = false;
            IsToken = false;
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            // Setting null makes the next ViewEntity read create a fresh entity bound to
            // txtShopName, so nothing carries over from an earlier edit.
            this.ViewEntity = null;
            this.ShowDialog();
            if (DialogResult == DialogResult.OK)
            { 
                return true;
            }
            return false;
        }

        public bool Turn { get; set; }

        /// <summary>
        /// 修改店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            Turn = false;
            // Edit mode lets btnGetAuthCode_Click try the server token lookup, which needs the
            // entity's AppKey (the shop id stored by CheckToken).
            NewGetToken = true;
            IsToken = false;
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.ViewEntity = viewEntity;
            // Blocks until the form closes; a cancel leaves DialogResult other than OK, so the
            // method returns false.
            this.ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 属性

        private ShopViewEntity _viewEntity=null;
        /// <summary>
        /// 栏位数据实体
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazy creation: the first read after a null assignment builds a new entity and
                // binds the shop name control to it.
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
                // Also runs for null, where RegisterCtlToShopViewEntity returns early and the next
                // get creates a new entity.
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        /// <summary>
        /// 是否重新获取过授权码
        /// </summary>
        private bool NewGetToken = false;
        /// <summary>
        /// 既然点击了获取token 说明已经获取过了
        /// </summary>
        private bool IsToken = false;
        /// <summary>
        /// 获取新的授权码 用于抖音
        /// </summary>
        private bool GetNewAuthCode = false;
         /// <summary>
        /// 将栏位关系映射到界面的方法
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // Links the entity's ShopName property to the txtShopName control through the entity's
            // own binding method.
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }

        /// <summary>
        /// 
        /// </summary>
        public IPresenter.Shop.IShopMELLEDORPresenter Presenter
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// 订购易掌柜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "https://fuwu.jinritemai.com/detail?service_id=30 ";
            UrlUtil.OpenUrlUseDefaultBrowser(url); 
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string error = null;
            // Validation and the token exchange both happen here; any non-empty error stops the
            // save before the presenter sees the entity.
            ShopViewEntity viewEntity = SaveShopViewEntity(out error);
            if (!string.IsNullOrEmpty(error))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(error);
                return;
            }
            Presenter.OnSave(viewEntity);
        }

        string CheckToken(ShopViewEntity shop)
        {
            string error = "";
            try
            {
               // The app key and secret feed both the request and its signature, so they must
               // match the pair the API issued.
               string app_key = MELLEDORAppInfo.Application_AppKey;
               string app_Secret = MELLEDORAppInfo.Application_AppSecret;
                string RetrunJson = "";
                string Code = shop.AuthCode;
                if (string.IsNullOrEmpty(Code))
                {
                    error = "授权码为空!";
                    return error;
                }
                // The same timestamp string goes into the signature and the URL; formatting it
                // twice could produce two different seconds and a signature mismatch.
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The JSON parameter must be character for character the same in GetSign and in
                // param_json, because the signature is computed over this exact text.
                string param = "{\"code\":\"" + Code + "\",\"grant_type\":\"authorization_code\"}";
                string sign = GetSign(app_key, app_Secret, param, timestamp);
                string url = string.Format("https://openapi-fxg.jinritemai.com/token/create?app_key={0}&method=token.create&param_json={1}&timestamp={2}&v=2&sign={3}", app_key, param, timestamp, sign);
                // An empty or unparsable reply leads to an exception on the field reads below,
                // which the catch turns into the generic failure message.
                RetrunJson = HttpGet(SdkSupport.MarketUrl.Of("douyin", url));

                JObject Result = (JObject)JsonConvert.DeserializeObject(RetrunJson);
                if (Result["err_no"] != null && Result["message"] != null)
                {
                    // Success needs both err_no equal to "0" and message equal to "success";
                    // anything else falls to the error branch.
                    if (Result["err_no"].ToString() == "0" && Result["message"].ToString() == "success")
                    {
                        // Rejects a token whose shop does not match the entered account or shop
                        // name, so one shop's token is never saved under another shop.
                        if (!CheckShopName(Result["data"]["shop_name"].ToString(), shop))
                        {
                            error = "抖音店铺信息和授权码不匹配。 " + Environment.NewLine + "请务必使用当前店铺名称\"" + Result["data"]["shop_name"].ToString() + "\"，以获取与当前名称匹配的授权信息!";
                            return error;
                        }
                        //成功 保存token 
                        shop.AuthCode = Result["data"]["access_token"].ToString();
                        // Access token expiry is now plus expires_in seconds; for example "86400"
                        // gives exactly one day from now.
                        shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(Result["data"]["expires_in"].ToString()));
                        // The refresh token is kept in the AppSecret field and the shop id in
                        // AppKey, which btnGetAuthCode_Click later uses for the server lookup.
                        shop.AppSecret = Result["data"]["refresh_token"].ToString();
                        // The refresh token expiry is fixed at fourteen days from now, not read
                        // from the response.
                        shop.W2_expires_in = DateTime.Now.AddDays(14);
                        shop.AppKey = Result["data"]["shop_id"].ToString();//shop_id
                        shop.HasExpiryInfo = true;//更新刷新时间及token
                        // Runs only on success, pushing the new tokens to the server before the
                        // save continues.
                        this.uploadServer(shop);
                    }
                    else 
                    {
                        // A code field of 50001 maps to the expired-code message; every other
                        // failure shows the API's own message text.
                        if (Result["code"].ToString() == "50001")
                        {
                            error = "授权码已过期,请重新获取授权码!";
                            return error;
                        }
                        else
                        {
                            error = Result["message"].ToString();
                            return error;
                        }
                    }
                }
                else
                {
                    error = "获取授权码失败!";
                    return error;
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
                error = "获取授权失败!";
                return error;
            }
            return error;
        }

        string GetSign(string appkey,string appsecret,string param,string timestamp)
        {
            // Signature input is the secret, then each parameter name glued to its value in the
            // order app_key, method, param_json, timestamp, v, then the secret again, all with no
            // separators.
            string sign = appsecret + "app_key" + appkey + "methodtoken.createparam_json" + param + "timestamp" + timestamp + "v2" + appsecret;
            return ConvertMD5(sign);
        }

        private static string ConvertMD5(string str)
        {
            string hString = string.Empty;
            var md5 = new MD5CryptoServiceProvider();
            byte[] textBytes = System.Text.Encoding.UTF8.GetBytes(str);
            // MD5 gives 16 bytes, so the result is always 32 hex characters.
            byte[] fileByte = md5.ComputeHash(textBytes);
            hString = BytesTohexString(fileByte);
            // The API expects lowercase hex; BytesTohexString writes uppercase, so bytes 0x0A 0xFF
            // become "0AFF" and then "0aff".
            hString = hString.ToLower();
            return hString;
        }

        public static string BytesTohexString(byte[] bytes)
        {
            // A null array returns an empty string instead of throwing.
            var hex = string.Empty;
            if (bytes != null)
            {
                var sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // X2 writes each byte as exactly two uppercase digits, keeping the zero, so
                    // 0x05 becomes "05".
                    sb.Append(bytes[i].ToString("X2"));
                }
                hex = sb.ToString();
            }
            return hex;
        }

        /// <summary>
        /// 是否一致shop是数据库数据
        /// </summary>
        /// <param name="ApiShopName"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool CheckShopName(string ApiShopName, ShopViewEntity shop)
        {
             // Substring match after trimming: an API name "Foo" matches an account "Foo-1". The
             // account is tried first, then the shop name.
             if (shop.Acount.Trim().Contains(ApiShopName.Trim()))
             {
                return true;
             }
            else
            {
                //去掉了后面的-1之类的标志
                if (shop.ShopName.Trim().Contains(ApiShopName.Trim()))
                { 
                    return true;

                }
            }
            return false;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        private ShopViewEntity SaveShopViewEntity(out string error)
        {
            error = "";
            //对viewEntity赋值
            ShopViewEntity viewEntity = this.ViewEntity;
            string authCode = this.txtAuthCode.Text.Trim();
            //验证 
            string shopName = this.txtShopName.Text.Trim();//必须是注册时候的店铺名
            // Checks run in the order account, shop name, authorization text, and the first empty
            // one gives the error.
            string acount =  this.txtAcount.Text.Trim();
            if (string.IsNullOrEmpty(acount))
            {
                error = "请输入网店";
                return viewEntity;
            }
            if (string.IsNullOrEmpty(shopName))
            {
                error = "请输入网店名称!";
                return viewEntity;
            }
            else if (string.IsNullOrEmpty(authCode))
            {
                error = "未获取到授权码信息!";
                return viewEntity;
            }
            //在保存数据库之前需要重新获取该引导授权码对应的token
            string auth = this.txtAuthCode.Text.Trim();
            if (this.txtAuthCode.Text.Trim() != "" && null != this.txtAuthCode.Text.Trim() && this.txtAuthCode.Text.Trim().Length > 0)
            {
                viewEntity.Acount = acount;
                viewEntity.ShopName = shopName;
                // When SetToken already loaded a server token, the entity holds a ready access
                // token and the code extraction and exchange are skipped.
                if (!IsToken)//如果点击过按钮设置过Token就不用重新获取一遍
                {
                    //截取authcode
                    //抖店获取token接口需要的code参数为授权码中code的值
                    //获取token所带的auth需要截取
                    int sTart = auth.IndexOf("code=", System.StringComparison.OrdinalIgnoreCase);
                    // Example: pasted "x?code=abc&state=1" gives sTart at "code=", the substring
                    // from sTart+5 is "abc&state=1", and cutting at '&' (index 3) leaves "abc".
                    if (sTart >= 0)
                    {
                        authCode = auth.Substring(sTart + 5);
                        int endEnd = authCode.IndexOf("&");
                        if (endEnd > 0)
                        {
                            authCode = authCode.Substring(0, endEnd);
                        }
                    }
                    else
                    {
                        // Text with no "code=" anywhere is rejected before any request is made.
                        error = "授权码不正确!";
                        return viewEntity;
                    }

                    // Only the extracted code is stored; CheckToken replaces it with the access
                    // token when the exchange succeeds.
                    viewEntity.AuthCode = authCode;
                    //获取token
                    error = CheckToken(viewEntity); 
                }
            }
            return viewEntity;
        }

        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //shopee获取redirectUrl
        public string GetRedirectUrl()
        {
            //from==1 原因是shopee返回的链接是处理后的
            //url需要在http://partner.shopeemobile.com找到对应授权链接1放到本地
            string url = "https://partner.shopeemobile.com/api/v1/shop/auth_partner?id=YOUR_PARTNER_ID&token=YOUR_PARTNER_TOKEN&redirect=http://auth.example/Shopee.aspx";
            return url;
        }

        private void lnkGetAppKeyHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = @"http://help.example/help/5363.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lnkGetAppSecretHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = @"http://help.example/help/5363.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first, so an empty or unreadable clipboard leaves the box empty rather than
            // holding an older code.
            this.txtAuthCode.Text = "";
            //将复制的授权码粘贴到授权码文本框中
            string str = null;
            try
            {
                // A clipboard read can throw when another process holds the clipboard; the error
                // is ignored and treated like an empty clipboard.
                str = Clipboard.GetText();
            }
            catch 
            { 
                //ignore
            }
            if (!string.IsNullOrEmpty(str))
            {
                this.txtAuthCode.Text = str;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
                return;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "";
            url = @"http://help.example/help/5363.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public string HttpGet(string url)
        {
            string strRet = "";

            int count = 0;
            //进行三次的请求获取 间隔一秒去请求
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream stream = null;
            StreamReader reader = null;
            // count runs from 0 through 3, so there are up to four attempts before an empty string
            // is returned.
            while (count <= 3)//进行最多3次的循环请求
            {
                string data = "";
                request = null;
                response = null;
                stream = null;
                reader = null;
                try
                {
                    request = UrlUtil.GetHttpWebRequest(url);
                   
                    request.Method = "GET";
                    request.KeepAlive = false;
                    response = (HttpWebResponse)request.GetResponse();

                    stream = response.GetResponseStream();
                    reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                    data = reader.ReadToEnd();//读取网页

                    // Throws on text that is not a JSON object; the catch logs the raw data and
                    // the loop tries again.
                    JObject Result = (JObject)JsonConvert.DeserializeObject(data);
                    if (!string.IsNullOrEmpty(data))
                    {
                        // A reply counts as valid only if it has both err_no and message, even
                        // when those say failure; CheckToken reads them.
                        if (Result["err_no"] != null && Result["message"] != null)
                        {
                            strRet = data;
                            break;
                        }
                    }
                    // Reached only for a reply without those fields; after an exception the next
                    // attempt starts with no pause.
                    Thread.Sleep(1000);//等待一秒
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    Log.WriteLog(string.Format("获取抖音店铺token失败! 接口返回结果:{0}", data));
                }
                finally
                {
                    // Runs after every attempt, including the break, so the reader, stream and
                    // response are closed each time.
                    count++;
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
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
            }
            return strRet;
        }
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Cleared so that a failed server lookup cannot leave an earlier token marked as
            // ready.
            IsToken = false;
            //检测登录账号是否有获取授权
            if (NewGetToken && null != ViewEntity && !string.IsNullOrEmpty(ViewEntity.AppKey))
            {
                // The lookup key is the shop id saved in AppKey by an earlier successful
                // CheckToken; an empty or rejected result falls back to opening the browser.
                string result = this.Presenter.GetServerToken(new DbEntity.Sys_shop() { Appkey = ViewEntity.AppKey });
                if (!string.IsNullOrEmpty(result))
                {
                    if (!SetToken(ViewEntity, result))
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
                JObject Result = (JObject)JsonConvert.DeserializeObject(result);
                // All five fields must be present and Id must be positive, otherwise the result is
                // ignored and the caller opens the browser.
                if (Result != null && Result["Id"] != null && DataConvert.ToInt(Result["Id"]) > 0 && Result["Access_token"] != null && Result["Expiretime"] != null && Result["Refresh_token"] != null && Result["Remark1"] != null)
                {
                    // The stored access token is decrypted and checked by the presenter before
                    // anything is written to the entity.
                    if (this.Presenter.CheckAuthCode(RijndaelCrypt.DecryptTo(Result["Access_token"].ToString())))
                    {
                        shop.AuthCode = RijndaelCrypt.DecryptTo(Result["Access_token"].ToString());

                        shop.R2_expires_in = DataConvert.ToDateTime(Result["Expiretime"]);

                        shop.AppSecret = RijndaelCrypt.DecryptTo(Result["Refresh_token"].ToString());

                        shop.W2_expires_in = DataConvert.ToDateTime(Result["Remark1"]);

                        shop.HasExpiryInfo = true;//更新刷新时间及token

                        // Tells SaveShopViewEntity that the entity already holds a valid token, so
                        // the next save skips the code exchange.
                        IsToken = true;

                        // Puts the token itself in the text box so the save checks, which need a
                        // non-empty box, still pass.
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

        public void uploadServer(ShopViewEntity shop)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop entity = new DbEntity.Sys_shop();
            entity.Appkey = shop.AppKey;
            //服务端用authcode查询
            entity.Authcode = RijndaelCrypt.EncryptTo(shop.AuthCode);
            entity.Appsecret = RijndaelCrypt.EncryptTo(shop.AppSecret);
            entity.W2_expires_in = shop.W2_expires_in;
            entity.R2_expires_in = shop.R2_expires_in;
            entity.Sysid = shop.SysId;
            entity.Sszgusername = shop.SsUserName;
            entity.Password = shop.SsPwd;
            entity.Username = shop.Acount;
            this.Presenter.melledorPopAuthTokenRefresh(entity);
        }


        private void OpenBrowser()
        {
            // Opens the page where the user authorizes and gets the text to paste into
            // txtAuthCode.
            UrlUtil.OpenUrlUseDefaultBrowser(@"https://fuwu.jinritemai.com/authorize?service_id=30");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the same authorization address that OpenBrowser opens, for users who want to
            // open it in a browser by hand.
            Clipboard.SetDataObject(@"https://fuwu.jinritemai.com/authorize?service_id=30");
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string acount = this.txtAcount.Text.Trim();
            // Keeps the shop name following the account while the user types: it is copied when
            // the name is empty or differs by exactly one character at the end.
            if (this.txtShopName.Text.Trim().Length == 0
                || (acount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 && (this.txtShopName.Text.Trim().Length + 1 == acount.Length))
                || (this.txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase)==0 && this.txtShopName.Text.Trim().Length==acount.Length+1))
            {
                // Example: name "ab" and account "abc" start the same and differ in length by one,
                // so the name becomes "abc"; deleting back to "ab" makes it "ab" again.
                this.txtShopName.Text = acount;
            }
        }

    }
}
