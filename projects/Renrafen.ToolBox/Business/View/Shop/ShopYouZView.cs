/*
 * Collects a store account, shop name and authorization code in a modal dialog and turns them into
 * a ShopViewEntity that is handed to the presenter for saving. A caller opens the dialog through
 * ShowViewForAddShop or ShowViewForEditShop, which preset the fields and return true only when the
 * dialog closes with OK, which OnSaveSuc sets. Saving runs btnSave_Click, which calls BaseCheck: a
 * plain code is used directly as the token, while a code containing newuserToken= goes through the
 * presenter's remote lookups to get a token, expiry data, store id and phone. The ViewEntity
 * property lazily holds the entity these steps share and associates its properties with the text
 * boxes. The remaining handlers open pages in the browser or work with the clipboard.
 */
using System;
using System.Text;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.MetierObject.Shop;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using Renrafen.ToolBox.Business.Presenter.Shop;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopYouZView : XtraForm, IShopYouZView, IViewBase
    {
        /// <summary>
        /// Backing field for ViewEntity. When it is null, the next read of ViewEntity creates a
        /// fresh entity and registers the text boxes with it.
        /// </summary>
        ShopViewEntity _viewEntity = null;

        #region 控件区

        private Label label3;
        private Label label2;
        private SimpleButton btnOrder;
        private SimpleButton btnSave;
        private Label label4;
        private LabelControl labelControl1;
        private SimpleButton btnPaste;
        /// <summary>
        /// Masked multiline box that holds either a plain token or text containing newuserToken=.
        /// BaseCheck replaces its content with the exchanged token on success and clears it when
        /// the ordering check or the token lookup fails.
        /// </summary>
        private TextBox txtAuthCode;
        private SimpleButton btnGetAuthCode;
        private SimpleButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private LinkLabel lnkGetAuthCodeHelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private TextEdit txtAcount;
        private TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        /// <summary>
        /// Warning label that ShowViewForEditShop shows only when the edited shop has no stored
        /// auth code. The add path always hides it.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
        private LinkLabel linkLabel1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 事件区

        #endregion


        public ShopYouZView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region 操作反馈区

        public void OnSaveSuc()
        {
            // Setting OK before closing is what makes ShowViewForAddShop and ShowViewForEditShop
            // return true once ShowDialog returns.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // The argument only decides whether anything is shown. The errors displayed come from
            // the form's own ViewEntity, which is the entity btnSave_Click filled and passed to
            // OnSave.
            if (viewEntity == null)
                return;
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        #endregion

        #region 基本方法区
        /// <summary>
        /// 显示界面用于新增店铺
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {

            // Resets every input so values from an earlier use of this form instance do not carry
            // over. The account stays editable because a new shop needs one.
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtShopName.Text = "";
            txtAuthCode.Text = "";
            // Dropping the entity means the next ViewEntity read in btnSave_Click builds a new
            // one, so an add never writes into an entity that was edited before.
            ViewEntity = null;
            lblAuthcodeInfo.Visible = false;
            // Blocks until the dialog closes. The result is OK only if OnSaveSuc ran.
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
        /// 显示界面用于编辑店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // The account is locked while editing so the shop keeps its account. viewEntity must
            // not be null, since its fields are read directly.
            txtAcount.Enabled = false;
            txtAcount.Text = viewEntity.Acount;
            txtShopName.Text = viewEntity.ShopName;
            txtAuthCode.Text = viewEntity.AuthCode;
            // Adopting the caller's entity means btnSave_Click updates that same object in place
            // before passing it to the presenter.
            ViewEntity = viewEntity;
            // An empty stored auth code shows the expiry warning, prompting the user to get a new
            // code before saving.
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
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
            else
            {
                return false;
            }
        }
        #endregion

        #region 属性区

        /// <summary>
        /// Must be assigned before saving, because btnSave_Click and BaseCheck call it directly.
        /// </summary>
        public IShopYouZPresenter Presenter { get; set; }

        /// <summary>
        /// Associates the Acount, ShopName and AuthCode properties with their text boxes by
        /// property name. A null entity is ignored, which lets the ViewEntity setter accept null.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
        }

        /// <summary>
        /// Created lazily on first read, so readers never get null. Both the getter and the setter
        /// rerun the control registration for each new entity.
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
        #endregion

        #region 事件回调函数区

        private void btnOrder_Click(object sender, EventArgs e)
        {

            // A fixed ordering page, separate from the configured order URL that BaseCheck opens
            // when the store has not ordered.
            string url = "https://app.youzanyun.com/cloud-app-detail/42174";
            UrlUtil.OpenUrlUseDefaultBrowser(url);

        }



        /// <summary>
        /// 回调地址
        /// </summary>
        /// <returns></returns>
        public string GetRedirectUrl()
        {
            // Shared by the get-code button, the copy-link label and BaseCheck's empty-token path,
            // so changing it affects all three.
            string url = "https://app.youzanyun.com/center/my-apps";
            return url;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = this.GetRedirectUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first so that a failed or empty clipboard read leaves no stale code behind.
            txtAuthCode.Text = "";
            string text = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard. Any exception is swallowed and treated like an empty clipboard.
                text = Clipboard.GetText();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(text))
            {
                txtAuthCode.Text = text;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string errorMsg = string.Empty;
            string sysId = "";
            string modMoney = string.Empty;
            string modRemarke = "";
            bool isFreeze = false;
            string expireTime = string.Empty;
            string kdTid = string.Empty;
            string buyerPhone = string.Empty;
            // The account is required before any validation, so the network exchange in BaseCheck
            // never runs without one.
            if (txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入有赞网店帐号");
                return;
            }
            //是否是有赞ENClient的授权码
            bool isEncClientAuthCode = txtAuthCode.Text.Trim().IndexOf("newuserToken=", StringComparison.OrdinalIgnoreCase) >= 0;

            // BaseCheck's outputs arrive by position: sysId receives its expires_in and modRemarke
            // its refresh_token, which is why those two feed R2_expires_in and Remark below.
            bool isAuthCodeValid = BaseCheck(out token, out sysId, out modRemarke, out expireTime, out kdTid, out buyerPhone);
            if (!isAuthCodeValid)
            {
                // BaseCheck has already shown the reason, so the dialog just stays open for
                // another attempt.
                return;
            }

            ViewEntity.ShopName = txtShopName.Text.Trim();
            ViewEntity.Acount = txtAcount.Text.Trim();
            // token is the code as typed on the plain path, or the exchanged access token on the
            // newuserToken path.
            ViewEntity.AuthCode = token;
            // SysId is fixed at 22 for every shop saved from this form.
            ViewEntity.SysId = 22;
            ViewEntity.OrderDeadLine = DataConvert.ToDateTime(expireTime);
            ViewEntity.UserId = DataConvert.ToLong(kdTid);
            ViewEntity.SsUserName = buyerPhone;
            ViewEntity.R2_expires_in = DataConvert.ToDateTime(sysId);
            ViewEntity.Remark = modRemarke;
            // Set on both BaseCheck paths, including the plain one, where expireTime, kdTid,
            // buyerPhone and sysId are still empty strings.
            ViewEntity.HasExpiryInfo = true;

            ShopViewEntity viewEntity = ViewEntity;
            // Hands the filled entity to the presenter. The form closes only if OnSaveSuc is then
            // called.
            this.Presenter.OnSave(viewEntity);
        }

        /// <summary>
        /// 基本效验
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private bool BaseCheck(out string token, out string expires_in, out string refresh_token, out string expireTime, out string kdTid, out string buyerPhone)
        {
            // Every out value starts empty, so each early return leaves all outputs defined.
            bool isSucess = true;
            token = string.Empty;
            expires_in = "";
            refresh_token = string.Empty;
            expireTime = string.Empty;
            kdTid = string.Empty;
            buyerPhone = string.Empty;

            string authCode = txtAuthCode.Text.Trim();

            if (string.IsNullOrEmpty(authCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            //如果不是有赞ENCClient包含的验证码（这种验证码包含newuserToken）则直接本地验证
            string newUserToken = string.Empty;
            // A code without newuserToken= (checked case-insensitively) is accepted as the token
            // with no network call and no further checks.
            if (authCode.IndexOf("newuserToken=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = authCode;
                return isSucess;
            }



            string errorMsg = string.Empty;
            bool isOrder = true;
            //解析授权码获取newuserToken
            string tokenTag = "newUserToken=";
            // The search ignores case, so newuserToken= and newUserToken= both match. The tag is
            // known to be present because the check above passed.
            int startIndex = authCode.IndexOf(tokenTag, StringComparison.OrdinalIgnoreCase);

            // Takes everything after the tag up to the next ampersand, then URL-decodes it with
            // the GB2312 code page. For a=1&newUserToken=ab%20c&x=2 this yields ab%20c and then ab
            // c. An ampersand at position 0 is not cut off, because only an endIndex greater than
            // 0 truncates.
            newUserToken = authCode.Substring(startIndex + tokenTag.Length);
            int endIndex = newUserToken.IndexOf("&");
            if (endIndex > 0)
            {
                newUserToken = newUserToken.Substring(0, endIndex);
            }
            newUserToken = System.Web.HttpUtility.UrlDecode(newUserToken, Encoding.GetEncoding("gb2312"));
            //请求有赞的userinfoSdk接口，获得kdt_id
            ObdeBex.Response.Shop.AppstoreOpenUserGetResponse r = Presenter.GetShopMessage("", newUserToken);
            // A 200 Code supplies the store id and phone that the access lookup below needs.
            if (r.Code == "200")
            {
                kdTid = r.response.kdt_id;
                buyerPhone = r.response.phone;
                // On success the raw Body must be non-empty and accepted by CallBackCode.
                // Otherwise the check fails here with a message.
                if (!string.IsNullOrEmpty(r.Body))
                {
                    if (!Presenter.CallBackCode(r.Body))
                    {
                        XtraMessageBox.Show("回传授权信息失败!");
                        return false;
                    }
                }
                else
                {
                    XtraMessageBox.Show("获取授权信息失败!");
                    return false;
                }
            }
            else
            {
                // Any other Code is logged with the body and reported, and execution continues to
                // the access lookup.
                Log.WriteLog("查询有赞用户信息接口失败!结果:" + r.Body);
                XtraMessageBox.Show("获取授权信息失败!");
            }

            //使用kdt_id请求SaaSA的店铺授权转换接口
            ObdeBex.Response.Shop.ShopAccessInfoGetResponse shopAccessResponse = Presenter.ShopAccessInfoGet(kdTid, buyerPhone);
            if (shopAccessResponse != null)
            {
                token = shopAccessResponse.AccessToken;
                refresh_token = shopAccessResponse.RefreshToken;
                expires_in = shopAccessResponse.ExpiresIn;
                expireTime = shopAccessResponse.ExpireTime;
                errorMsg = shopAccessResponse.ErrMsg;
                // isOrder stays true when the response is null, so a null response ends on the
                // empty-token branch below rather than the ordering branch.
                isOrder = DataConvert.ToBoolean(shopAccessResponse.WhiteName);
            }


            // Not ordered: clears the code, shows the ordering message, opens the order URL read
            // from the app configuration, and fails.
            if (!isOrder)
            {
                txtAuthCode.Text = string.Empty;
                XtraMessageBox.Show("您还未在有赞服务市场订购易掌柜！" + System.Environment.NewLine + "请先订购易掌柜有赞版本");
                string url = AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");
                UrlUtil.OpenUrlUseDefaultBrowser(url);


                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(token))
                {
                    // An empty token first records the Authcode flag in user config. The next
                    // block then clears the box, asks for a new code, opens the redirect page and
                    // fails.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "YouZ", "Authcode", "true");
                }
                if (string.IsNullOrEmpty(token))
                {
                    txtAuthCode.Text = string.Empty;
                    XtraMessageBox.Show("授权码不正确或已过期！" + System.Environment.NewLine + "请重新获取授权码");
                    string url = this.GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                    return false;
                }
                // On success the box shows the exchanged token, which is also what btnSave_Click
                // stores as AuthCode.
                txtAuthCode.Text = token;
            }

            return isSucess;
        }
        /// <summary>
        /// 转换接口
        /// </summary>
        /// <param name="code"></param>
        /// <param name="userName"></param>
        /// <param name="token"></param>
        /// <param name="errMsg"></param>
        /// <param name="expires_in"></param>
        /// <param name="refresh_token"></param>
        /// <param name="re_expires_in"></param>
        private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            // Only token, expires_in and refresh_token can change from these defaults. userName,
            // needOrder, errMsg and re_expires_in always come back as set here.
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;

            // App credentials from the service cache are sent as client_id and client_secret
            // together with the code.
            string appKey = ToolBox.Service.Cache.YouZAppInfo.YouZAppKey;
            string appSecret = ToolBox.Service.Cache.YouZAppInfo.YouZAppSecret;
            string redirect_uri = "http://app.vendor.example/yz.aspx";
            string url = "https://open.youzanyun.com/auth/token";

            url = UrlUtil.AddParmToUrl(url, "client_id", appKey);
            url = UrlUtil.AddParmToUrl(url, "client_secret", appSecret);
            url = UrlUtil.AddParmToUrl(url, "code", code);
            url = UrlUtil.AddParmToUrl(url, "authorize_type", "authorization_code");




            // Outer retry counter. The do-while repeats only while no response object was
            // obtained, giving at most four passes (tryTimes 0 through 3).
            int tryTimes = 0;

            HttpWebRequest endpointRequest = null;
            WebResponse endpointResponse = null;

            System.IO.Stream receiveStream = null;
            System.IO.StreamReader readStream = null;
            do
            {
                endpointRequest = null;
                endpointResponse = null;
                receiveStream = null;
                readStream = null;
                try
                {
                    string result = string.Empty;
                    // Inner retry: up to three POSTs per pass. It stops at the first non-empty
                    // reply that lacks the busy-message marker and otherwise pauses one second
                    // before the next try.
                    for (int i = 1; i <= 3; i++)
                    {
                        // The form body is the built URL with the endpoint prefix and question
                        // mark removed, leaving only the client_id=...&code=... query string.
                        byte[] dataArray = Encoding.ASCII.GetBytes(url.Replace("https://open.youzanyun.com/auth/token?", ""));
                        endpointRequest = (HttpWebRequest)WebRequest.Create("https://open.youzanyun.com/auth/token");
                        endpointRequest.Method = "POST";
                        endpointRequest.ContentType = "application/x-www-form-urlencoded";
                        endpointRequest.ContentLength = dataArray.Length;

                        using (System.IO.Stream requestStream = endpointRequest.GetRequestStream())
                        {
                            requestStream.Write(dataArray, 0, dataArray.Length);
                        }

                        using (WebResponse response = endpointRequest.GetResponse())
                        {
                            // Recorded so the loop condition can tell that a response arrived. The
                            // using block has already disposed it by the time the finally block
                            // closes it.
                            endpointResponse = response;
                            readStream = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            result = readStream.ReadToEnd();
                        }

                        if (!string.IsNullOrEmpty(result) && result.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }

                    // The last reply is parsed even if it still carried the busy marker. JSON
                    // fields that are missing or are not plain values leave their defaults, and a
                    // reply that is not a JSON object makes the indexer throw, which lands in the
                    // catch below.
                    if (!string.IsNullOrEmpty(result))
                    {
                        JObject jobj = JsonConvert.DeserializeObject(result) as JObject;
                        JValue jvToken = jobj["access_token"] as JValue;
                        if (jvToken != null)
                        {
                            token = DataConvert.ToString(jvToken.Value);
                        }

                        JValue jvExpires_in = jobj["expires_in"] as JValue;
                        if (jvExpires_in != null)
                        {
                            expires_in = DataConvert.ToInt(jvExpires_in.Value);
                        }

                        JValue jvRefresh_token = jobj["refresh_token"] as JValue;
                        if (jvRefresh_token != null)
                        {
                            refresh_token = DataConvert.ToString(jvRefresh_token.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any network or parse failure is logged and swallowed. If it happened before
                    // a response arrived, the outer loop tries again.
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (readStream != null)
                    {
                        readStream.Close();
                        readStream.Dispose();
                    }

                    if (receiveStream != null)
                    {
                        receiveStream.Close();
                        receiveStream.Dispose();
                    }

                    if (endpointResponse != null)
                    {
                        endpointResponse.Close();
                    }
                }

            } while (null == endpointResponse && ++tryTimes <= 3);
        }

        /// <summary>
        /// 转换接口，需要切换
        /// </summary>
        /// <param name="code"></param>
        /// <param name="userName"></param>
        /// <param name="token"></param>
        /// <param name="errMsg"></param>
        /// <param name="expires_in"></param>
        /// <param name="refresh_token"></param>
        /// <param name="re_expires_in"></param>
        private void GetAcessTokenFromRENRAFEN(string code, out string userName, out string token, out bool needOrder, out string errMsg, out int expires_in, out string refresh_token, out int re_expires_in)
        {
            // Same outputs and defaults as GetAcessToken, but the code goes as a GET query to a
            // local handler with redirect_uri and grant_type, and no client_secret is sent.
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = 0;
            expires_in = 0;
            refresh_token = string.Empty;

            string appKey = ToolBox.Service.Cache.YouZAppInfo.YouZAppKey;
            string appSecret = ToolBox.Service.Cache.YouZAppInfo.YouZAppSecret;
            string redirect_uri = "http://app.vendor.example/yz.aspx";
            string url = "http://localhost:7740//Handlers/DefaultYZClientHandler.ashx";

            url = UrlUtil.AddParmToUrl(url, "client_id", appKey);
            url = UrlUtil.AddParmToUrl(url, "code", code);
            url = UrlUtil.AddParmToUrl(url, "redirect_uri", redirect_uri);
            url = UrlUtil.AddParmToUrl(url, "grant_type", "authorization_code");






            string result = "";

            string handelredirect_url = url;
            // A single attempt with no retry or catch, so network and JSON errors propagate to the
            // caller.
            System.Net.WebClient trans = new System.Net.WebClient();

            byte[] myDataBuffer = trans.DownloadData(handelredirect_url);
            result = System.Text.Encoding.UTF8.GetString(myDataBuffer);

            //不同店铺新的返回参数
            if (!string.IsNullOrEmpty(result))
            {
                // Reads the same three fields as GetAcessToken and ignores anything else in the
                // reply.
                JObject jobj = JsonConvert.DeserializeObject(result) as JObject;
                JValue jvToken = jobj["access_token"] as JValue;
                if (jvToken != null)
                {
                    token = DataConvert.ToString(jvToken.Value);
                }

                JValue jvExpires_in = jobj["expires_in"] as JValue;
                if (jvExpires_in != null)
                {
                    expires_in = DataConvert.ToInt(jvExpires_in.Value);
                }

                JValue jvRefresh_token = jobj["refresh_token"] as JValue;
                if (jvRefresh_token != null)
                {
                    refresh_token = DataConvert.ToString(jvRefresh_token.Value);
                }
            }


        }

        /// <summary>
        ///  aes解密,key为128位 加密模式为cbc
        /// </summary>
        /// <param name="text"></param>
        /// <param name="password"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public string AESDecrypt(string text, string password, string iv)
        {
            // Uses CBC with PKCS7 padding and a 128-bit key and block. The input text must be
            // Base64.
            var rij = new System.Security.Cryptography.RijndaelManaged();
            rij.Mode = System.Security.Cryptography.CipherMode.CBC;
            rij.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rij.KeySize = 128;
            rij.BlockSize = 128;
            var encryptedBytes = Convert.FromBase64String(text);
            var pwdBytes = System.Text.Encoding.UTF8.GetBytes(password);
            // The key is the UTF-8 bytes of password, cut or zero-padded to 16. For password abc
            // the key is those 3 bytes followed by 13 zero bytes, and any bytes past the 16th are
            // ignored.
            var keyBytes = new byte[16];
            var len = pwdBytes.Length;
            if (len > keyBytes.Length)
                len = keyBytes.Length;
            System.Array.Copy(pwdBytes, keyBytes, len);
            rij.Key = keyBytes;
            // The IV is the raw UTF-8 bytes with no padding, so iv must encode to exactly 16 bytes
            // or the IV assignment throws.
            var ivBytes = System.Text.Encoding.UTF8.GetBytes(iv);
            rij.IV = ivBytes;
            var decryptor = rij.CreateDecryptor();
            // A wrong key, a wrong IV or corrupted input typically surfaces here as a padding
            // exception.
            byte[] originalBytes = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            return System.Text.Encoding.UTF8.GetString(originalBytes);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting OK, so the Show methods return false.
            this.Close();
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            //按照用户输入的有赞帐号动态输入店铺名称
            string acount = txtAcount.Text.Trim();
            // Keeps the shop name following the account while the two differ by one typed or
            // deleted trailing character, or while the name is empty. Example: name shop with
            // account changing to shopx (5 = 4 + 1, same prefix) sets the name to shopx, and
            // deleting back to shop matches the second case and restores it. A hand-typed
            // different name such as Store is left alone.
            if (txtShopName.Text.Trim().Length <= 0
                || (acount.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && txtShopName.Text.Trim().Length + 1 == acount.Length)
                || (txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0
                && txtShopName.Text.Trim().Length == acount.Length + 1))
            {

                txtShopName.Text = acount;
            }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strURL = "http://www.vendor.example/help/5309.html";
            UrlUtil.OpenUrlUseDefaultBrowser(strURL);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string strURL = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(strURL);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string strURL = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(strURL);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string redirectUrl = this.GetRedirectUrl();
            // Copies the GetRedirectUrl address instead of opening it, so the user can paste it
            // into a browser.
            Clipboard.SetDataObject(redirectUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }



        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// Disposes the designer components only on explicit disposal. The base class then releases
        /// the form and its child controls.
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
        /// Builds and lays out the controls and attaches their handlers. The auth-code box is
        /// multiline and masks its content with *. The button Click, link LinkClicked and account
        /// EditValueChanged handlers are wired here, so renaming a handler needs the matching
        /// change below.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(80, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(299, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(302, 101);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(277, 256);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(299, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(301, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入有赞店帐号";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(188, 202);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(76, 76);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(302, 154);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 244);
            this.groupBox1.TabIndex = 14;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(387, 180);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 102;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(299, 180);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(24, 79);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 243);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(12, 18);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "有赞账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(13, 47);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(77, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(77, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(301, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(23, 259);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 23;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // ShopYouZView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 288);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopYouZView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "有赞店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
