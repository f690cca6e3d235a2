/*
 * Implements the dialog for adding or editing a JD shop: the user types an account and shop name,
 * gets an authorization code in the browser, pastes it, and saves. On save, a pasted verification
 * code is first exchanged through an API request for an authorization string, a "code" value and a
 * base64 JSON "state" are cut from it, the state's app key and user name are checked, and the code
 * is traded over HTTP for an access token. The token and form values go into the bound
 * ShopViewEntity, which is handed to the presenter; OnSaveSuc closes with OK so ShowViewForAddShop
 * or ShowViewForEditShop return true. GetRedirectUrl builds the browser authorization link with a
 * state whose JSON layout matches what ParseState reads back.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace Renrafen.ToolBox.Business.View.Shop
{
    using Service = Renrafen.ToolBox.Service;
    internal partial class ShopJDView : DevExpress.XtraEditors.XtraForm, IShopJDView, IViewBase
    {
        #region 数据实体

        /// <summary>
        /// Backing field for the ViewEntity property; null means the next read creates a fresh
        /// entity and binds it to the controls.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        /// <summary>
        /// Set by BaseCheck when the authorization text contains "code=", then read by
        /// btnSave_Click to set HasExpiryInfo; BaseCheck resets it at the start of every check.
        /// </summary>
        private bool _authCodeHasCode = false;

        #endregion 数据实体

        #region 构造实例

        /// <summary>
        /// Builds the designer controls, then applies the shared toolbox icon.
        /// </summary>
        public ShopJDView()
        {
            InitializeComponent();


            //图标
            this.Icon = Tool.ToolServer.ToolBoxIcon;
        }

        #endregion 构造实例

        #region 一般方法
        /// <summary>
        /// Reads the configured order page address and replaces its serviceCode parameter with the
        /// cached service code; removing before adding leaves exactly one serviceCode even if the
        /// configured address already had one.
        /// </summary>
        private string GetOrderUrl()
        {
            string url = AppConfig.GetConfig("AppConfig", "Jingdong", "orderUrl");
                

            url = UrlUtil.RemoveParmFromUrl(url, "serviceCode");
            url = UrlUtil.AddParmToUrl(url, "serviceCode", Service.Cache.JDAppInfo.ServiceCode);

            return url;
        }

        /// <summary>
        /// Setting DialogResult to OK before closing is what makes the ShowViewFor... methods
        /// return true once ShowDialog returns.
        /// </summary>
        public void OnSaveSuc()
        {
            

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Returns without showing anything when the argument is null; otherwise the error display
        /// is driven by the form's current ViewEntity.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == default(ShopViewEntity)) return;

            

            //系统错误
            Renrafen.ToolBox.Common.ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// Resets the form for a new shop and shows it modally; returns true only when the dialog
        /// closed with OK.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            //初始化
            txtAcount.Enabled = true;
            txtAcount.Text = "";
            txtAuthCode.Text = "";
            txtShopName.Text = "";
            ckbIsJDWL.Checked = false;
            
            // Clearing the entity makes the next ViewEntity read create a new one bound to the
            // controls, so no data from an earlier use of the dialog carries over.
            this.ViewEntity = null;

            this.ShowDialog();

            //显示对话框，确定后返回True，否则返回false
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fills the form from an existing shop and shows it modally; returns true only when the
        /// dialog closed with OK.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {

            //显示数据
            txtAcount.Enabled = false;
            // The account box was just disabled; BaseCheck treats a disabled or read-only account
            // box as locked and then rejects an authorization whose state names a different user.
            txtAcount.Text = viewEntity.Acount;
            txtAuthCode.Text = viewEntity.AuthCode;
            txtShopName.Text = viewEntity.ShopName;

            //设置数据
            this.ViewEntity = viewEntity;

            // Sets the box to match the entity's mall flag.
            if (viewEntity.IsMall == true)
            {
                // Assigning Checked raises ckbIsJDWL_CheckedChanged, so loading a shop flagged
                // IsMall also shows the confirmation prompt, and answering No clears the box
                // again.
                ckbIsJDWL.Checked = true;
            }
            else
            {
                ckbIsJDWL.Checked = false;
            }

            this.ShowDialog();

            //显示对话框，确定后返回True，否则返回false
            if (this.DialogResult== System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 交互逻辑
        /// </summary>
        public IShopJDPresenter Presenter { get; set; }

        /// <summary>
        /// 将控件与实体相关联
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // A null entity gets no bindings; this is the case when ShowViewForAddShop assigns
            // null to ViewEntity.
            if (viewEntity == default(ShopViewEntity)) return;


            // Ties the entity's Acount, AuthCode and ShopName properties to the matching editors
            // by property name.
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }
        #endregion 一般方法

        #region 快捷属性

        private Renrafen.ToolBox.ViewEntity.ShopViewEntity ViewEntity
        {
            get
            {
                // Lazily creates and binds an entity on first read, so this property never returns
                // null.
                if (_viewEntity == default(ShopViewEntity))
                {
                    _viewEntity = new ShopViewEntity();

                    RegisterCtlToShopViewEntity(_viewEntity);
                }

                return _viewEntity;
            }
            set
            {
                // Any assigned entity, including the one passed to ShowViewForEditShop, is rebound
                // to the controls.
                _viewEntity = value;

                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        #endregion 快捷属性

        #region 控件事件

        /// <summary>
        /// Save flow: require an account, run BaseCheck to obtain the token, copy form values and
        /// app credentials into the entity, then pass it to the presenter.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userNick = string.Empty;
            string userName = string.Empty;
            bool needOrder = false;

            // An account made only of spaces counts as empty.
            if (txtAcount.Text.Trim().Length <= 0)
            {

                XtraMessageBox.Show("请先输入京东网店帐号");
                return;
            }

            // BaseCheck shows its own message boxes on failure, so a false result just stops here;
            // it also sets _authCodeHasCode, which is read below, so it must run first.
            bool b = BaseCheck(out token,out userNick,out userName,out needOrder);
                        
            if (!b)
            {
                return;
            }


            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            // The token from BaseCheck is stored, not the raw text; when no "code=" was found it
            // is the trimmed authorization text itself.
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.AppKey = Service.Cache.JDAppInfo.JdAppKey;
            this.ViewEntity.AppSecret = Renrafen.ToolBox.Service.Cache.JDAppInfo.JdAppSecret;
            this.ViewEntity.SysId = (int)OrderPlatformType.JD;

            //解析到授权码，认为系统账号和AppKey默认
            if (_authCodeHasCode)
            {
                // HasExpiryInfo is true only when the authorization contained a code parameter
                // rather than being a bare token.
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }

            //添加买家相关信息
            ShopViewEntity tempViewEntity = ViewEntity;

            // IsMall mirrors the logistics checkbox, the same flag ShowViewForEditShop reads to
            // set the box.
            if (ckbIsJDWL.Checked)
            {
                tempViewEntity.IsMall = true;
            }
            else
            {
                tempViewEntity.IsMall = false;
            }

            //保存
            Presenter.OnSave(tempViewEntity);
        }

        /// <summary>
        /// Validates the authorization and turns it into an access token; returns false after
        /// showing a message on any failure, or true with token set. userName comes from the
        /// decoded state, userNick from the token reply.
        /// </summary>
        private bool BaseCheck(out string token,out string userNick,out string userName,out bool needOrder)
        {
            //默认有授权
            bool result = true;

            token = string.Empty;
            userNick = string.Empty;
            userName = string.Empty;
            needOrder = false;

            // Reset first so a failed or token-only check never keeps the flag from an earlier
            // attempt.
            _authCodeHasCode = false;

            //授权码
            string tempAuthCode = txtAuthCode.Text.Trim();

            //获取到授权码
            string tempGetCode = txtGetCode.Text.Trim();
            // A pasted verification code takes priority: it is exchanged through the API for the
            // full authorization string, which replaces txtAuthCode.
            if (!string.IsNullOrEmpty(tempGetCode))
            {
                string server = "http://sop.example";
                ApiClient.Request.Shop.GetShopAuthCodeRequest request
                    = new ApiClient.Request.Shop.GetShopAuthCodeRequest(server);
                request.GetCode = tempGetCode;
                request.SysId = (int)OrderPlatformType.JD;

                ApiClient.Response.Shop.GetShopAuthCodeResponse response = request.GetResponse();
                if (response.IsOk)
                {
                    //自动填充授权码，去掉复制获取的授权码
                    txtAuthCode.Text = response.AuthCode;
                    tempAuthCode = txtAuthCode.Text.Trim();
                    // Clearing the verification box means a later save reuses the authorization
                    // already in txtAuthCode instead of exchanging the code again.
                    txtGetCode.Text = string.Empty;
                }
                else
                {
                    // The box is cleared on failure too, so the user must paste a fresh
                    // verification code; the response body is logged in both branches.
                    txtGetCode.Text = string.Empty;

                    if (!string.IsNullOrEmpty(response.SubErrorMessage))
                    {
                        CommonUtil.Log.WriteLog(response.Body);
                        XtraMessageBox.Show(response.SubErrorMessage + ",请重新获取授权验证码");
                    }
                    else
                    {
                        CommonUtil.Log.WriteLog(response.Body);
                        XtraMessageBox.Show("校验授权验证码时出现错误，请联系客服解决问题");
                    }
                    return false;
                }

            }

            //检查是否是空授权码
            if (string.IsNullOrEmpty(tempAuthCode))
            {
                // Reached when there was neither a verification code nor authorization text.
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            //从授权码中解析Token
            string tempToken = string.Empty;

            //没有获取到授权码就不继续解析了
            if (tempAuthCode.IndexOf("code=",StringComparison.OrdinalIgnoreCase)< 0)
            {
                // Without "code=" the whole text is taken as an existing token; no state, app key
                // or account checks run and _authCodeHasCode stays false.
                token = tempAuthCode;
                return result;
            }
            _authCodeHasCode = true;
            int pCode = tempAuthCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            // Takes the text after "code=" up to the next "&". Example: "x?code=ab12&state=eyJ"
            // first gives "ab12&state=eyJ", then "ab12".
            tempToken = tempAuthCode.Substring(pCode + 5);
            int p = tempToken.IndexOf("&");
            if (p > 0)
            {
                tempToken = tempToken.Substring(0, p);
            }
            //解析state
            int versionNo = 0;
            DateTime endDate = DateTime.MinValue;
            string itemCode = string.Empty;
            string appKey = string.Empty;
            string state = string.Empty;
            // The state is cut the same way, so in that example it becomes "eyJ"; with no state
            // parameter it stays empty and the app key and user checks are skipped.
            pCode = tempAuthCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (pCode >= 0)
            {
                state = tempAuthCode.Substring(pCode + 6);
                p = state.IndexOf("&");
                if (p > 0)
                {
                    state = state.Substring(0, p);
                }
            }
            if (!string.IsNullOrEmpty(state))
            {
                ParseState(state, out endDate, out versionNo, out userName, out itemCode, out appKey);
                // ParseState leaves appKey empty when decoding fails, which also fails this
                // comparison unless the cached key is empty.
                if (Service.Cache.JDAppInfo.JdAppKey != appKey)
                {
                    XtraMessageBox.Show("京东appkey不正确");
                    return false;
                }

                if (!string.IsNullOrEmpty(userName))
                {
                    // Only when the account box is locked, as in edit mode, must it equal the
                    // state's user name; on mismatch the authorization page is opened for a new
                    // code.
                    if (txtAcount.Enabled == false || txtAcount.Properties.ReadOnly == true)
                    {
                        //判断是否与登陆账户一致
                        if (txtAcount.Text.Trim() != userName)
                        {
                            XtraMessageBox.Show("授权账号与京东网店账号不一致,请重新获取与账号对应的授权码");

                            //跳转到授权码获取页面
                            string url = GetRedirectUrl();
                            UrlUtil.OpenUrlUseDefaultBrowser(url);

                            return false;
                        }
                    }
                   
                        //反填
                        txtAcount.Text = userName;
                        // In both modes the account box takes the state's user name and the item
                        // code goes into AwsSecret; GetRedirectUrl prefers a stored shop's
                        // Awssecret as item_code.
                        this.ViewEntity.AwsSecret = itemCode;
                   
                    
                }
            }

            string detail = string.Empty;
            // Exchanges the extracted code and the raw state for a token; problems come back
            // through needOrder and detail, not as exceptions.
            GetAcessToken(tempToken, state, out userNick, out token, out needOrder, out detail);

            #region 没有取得访问令牌
            //没有取得访问令牌
            if (string.IsNullOrEmpty(token))
            {
                // needOrder means the token endpoint answered code 405 without a sub-account
                // permission message, so the user is sent to the order page.
                if (needOrder)
                {
                    this.txtAuthCode.Text = string.Empty;

                    XtraMessageBox.Show("您还未在京东服务市场订购易掌柜！" + Environment.NewLine
                        + "请先订购易掌柜京东版本");

                    string url = GetOrderUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(url);

                }
                else
                {
                    this.txtAuthCode.Text = string.Empty;

                    if (!string.IsNullOrEmpty(detail))
                    {
                        // A sub-account permission error gets its own message and help page; a
                        // fixed string in the detail is replaced before display.
                        if (!string.IsNullOrEmpty(detail) && (detail.IndexOf("请联系主账号添加权限") >= 0 || detail.IndexOf("请联系商家主账号添加授权权限") >= 0))
                        {
                            //京东错误描述中,有随机数, 只是为了更改随机数而替换了这里
                            detail = detail.Replace("39C2F4F7E499F410A4AB96785DD822C5", "易掌柜");
                            XtraMessageBox.Show(detail+",请查看帮助，并根据打开的帮助给该子帐号进行授权");

                            string url = @"http://help.example/help/3964.html";
                            UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }
                    // Any other empty-token outcome, including network failures that GetAcessToken
                    // only logged, is reported as an invalid or expired authorization.
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine
                        + "请重新获取授权码");


                    //跳转到授权码获取页面
                    string url2 = GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(url2);

                }

                return false;
            }
            #endregion

            else
            {
                //填充授权码
                txtAuthCode.Text = token;
            }

            // txtAuthCode now holds the token itself, so a second save without new input takes the
            // token-only path above.
            return result;
        }

        /// <summary>
        /// Decodes the state: undoes URL escaping, base64-decodes it and reads the fields inside
        /// jos_parameters.
        /// </summary>
        private void ParseState(string state, out DateTime endTime, out int versionNo, out string userName, out string itemCode,out string appKey)
        {
            endTime = DateTime.MinValue;
            versionNo = 0;
            userName = string.Empty;
            itemCode = string.Empty;
            appKey = string.Empty;

            if (string.IsNullOrEmpty(state))
            {
                return;
            }

            try
            {
                // Spaces go back to '+' because URL decoding of a base64 value can turn '+' into a
                // space; the %3D, %2F and %2B escapes are undone for the same reason.
                state = state.Replace(" ", "+");
                state = state.Replace("%3D", "=").Replace("%3d", "=");
                state = state.Replace("%2F", "/").Replace("%2f", "/");
                state = state.Replace("%2B", "+").Replace("%2b", "+");
                
                state = Base64.FromBase64(state);
                
                // Expected layout matches GetRedirectUrl: a jos_parameters object with user_name,
                // item_code, app_key, version_no and end_date; a missing field makes its cast or
                // Value access throw.
                Newtonsoft.Json.Linq.JObject o1 = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(state);
                Newtonsoft.Json.Linq.JObject o2 = (Newtonsoft.Json.Linq.JObject)o1["jos_parameters"];
                Newtonsoft.Json.Linq.JValue o3 = (Newtonsoft.Json.Linq.JValue)o2["user_name"];
                userName = DataConvert.ToString(o3.Value);

                Newtonsoft.Json.Linq.JValue o4 = (Newtonsoft.Json.Linq.JValue)o2["item_code"];
                itemCode = DataConvert.ToString(o4.Value);
                Newtonsoft.Json.Linq.JValue o7 = (Newtonsoft.Json.Linq.JValue)o2["app_key"];
                appKey = DataConvert.ToString(o7.Value);
                Newtonsoft.Json.Linq.JValue o5 = (Newtonsoft.Json.Linq.JValue)o2["version_no"];
                versionNo = DataConvert.ToInt(o5.Value);
                Newtonsoft.Json.Linq.JValue o6 = (Newtonsoft.Json.Linq.JValue)o2["end_date"];
                // end_date is milliseconds since 1970-01-01; for example 86400000 gives
                // 1970-01-02.
                endTime = DataConvert.ToDateTime("1970-01-01").AddMilliseconds(DataConvert.ToDouble(o6.Value)); 
            }
            catch (Exception ex)
            {
                // Errors are only logged; fields read before the failure keep their values and the
                // rest keep the defaults set at the top.
                Log.WriteLog("解释京东状态值时出错，state：" + state, ex);
            }

        }



        /// <summary>
        /// Builds the token URL from configuration, calls it with GET and reads access_token and
        /// user_nick from the JSON reply; every failure leaves token empty.
        /// </summary>
        private void GetAcessToken(string code, string state, out string userNick, out string token, out bool needOrder, out string errMsg)
        {
            userNick = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;

            string appKey = Service.Cache.JDAppInfo.JdAppKey;
            string appSecret = Service.Cache.JDAppInfo.JdAppSecret;
            string callback = AppConfig.GetConfig("AppConfig", "Jingdong", "callbackurl");
            string serverUrl = AppConfig.GetConfig("AppConfig", "Jingdong", "tokenurl");
            // Each parameter is removed before being added, so the configured URL never carries
            // duplicate client_id, client_secret, code, state or redirect_uri values.
            serverUrl = UrlUtil.RemoveParmFromUrl(serverUrl, "client_id");
            serverUrl = UrlUtil.AddParmToUrl(serverUrl, "client_id", appKey);

            serverUrl = UrlUtil.RemoveParmFromUrl(serverUrl, "client_secret");
            serverUrl = UrlUtil.AddParmToUrl(serverUrl, "client_secret", appSecret);


            serverUrl = UrlUtil.RemoveParmFromUrl(serverUrl, "code");
            serverUrl = UrlUtil.AddParmToUrl(serverUrl, "code", code);

            serverUrl = UrlUtil.RemoveParmFromUrl(serverUrl, "state");
            serverUrl = UrlUtil.AddParmToUrl(serverUrl, "state", state);

            serverUrl = UrlUtil.RemoveParmFromUrl(serverUrl, "redirect_uri");
            serverUrl = UrlUtil.AddParmToUrl(serverUrl, "redirect_uri", callback);
            int iTry = 0;
            System.Net.HttpWebRequest httpWebRequest = null;
            System.Net.HttpWebResponse httpWebResponse = null;
            System.IO.Stream responseStream = null;
            System.IO.StreamReader streamReader = null;
            // The outer loop repeats only while no response object was obtained, at most four
            // attempts in all; once any response arrives it ends even if no token was found.
            do
            {
                httpWebRequest = null;
                httpWebResponse = null;
                responseStream = null;
                streamReader = null;
                try
                {
                    string json = string.Empty;
                    // Up to three requests while the reply is empty or contains the busy message,
                    // waiting one second after each such reply; a non-empty reply without it ends
                    // this loop early.
                    for (int i = 1; i <= 3; i++)
                    {
                        //系统繁忙时，多尝试三次
                        httpWebRequest = UrlUtil.GetHttpWebRequest(SdkSupport.MarketUrl.Of("jd", serverUrl));

                        httpWebRequest.Method = "GET";
                        httpWebRequest.KeepAlive = false;

                        httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();

                        responseStream = httpWebResponse.GetResponseStream();

                        // The reply body is decoded as GB2312.
                        streamReader = new System.IO.StreamReader(responseStream, System.Text.Encoding.GetEncoding("gb2312"));
                        json = streamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(json))
                        {
                            if (json.IndexOf("请稍等系统繁忙") < 0)
                            {
                                break;
                            }
                        }

                        System.Threading.Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(json))
                    {
                        Newtonsoft.Json.Linq.JObject o1 = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(json);

                        //判断时候成功
                        Newtonsoft.Json.Linq.JValue o3 = (Newtonsoft.Json.Linq.JValue)o1["code"];

                        #region 取得到访问令牌
                        // Code 405 means no token: a sub-account permission message goes to errMsg
                        // with needOrder false; any other description is logged and needOrder is
                        // set, as it is when the description is missing.
                        if (o3 != null && DataConvert.ToInt(o3.Value) == 405)
                        {
                            Newtonsoft.Json.Linq.JValue t = (Newtonsoft.Json.Linq.JValue)o1["error_description"];
                            if (t != null)
                            {
                                string detail = DataConvert.ToString(t.Value);
                                if (!string.IsNullOrEmpty(detail) && (detail.IndexOf("请联系主账号添加权限") >= 0 || detail.IndexOf("请联系商家主账号添加授权权限") >= 0))
                                {
                                    errMsg = detail;

                                    needOrder = false;
                                }
                                else
                                {
                                    Log.WriteLog(detail);
                                    needOrder = true;
                                }
                            }
                            else
                            {
                                //没有订购
                                needOrder = true;
                            }

                            // This break leaves the outer retry loop, after the finally block
                            // runs.
                            break;
                        }

                        //取得到访问令牌
                        Newtonsoft.Json.Linq.JValue o4 = (Newtonsoft.Json.Linq.JValue)o1["access_token"];
                        // Absent fields leave token or userNick empty.
                        if (o4 != null)
                        {
                            token = DataConvert.ToString(o4.Value);
                        }

                        Newtonsoft.Json.Linq.JValue o5 = (Newtonsoft.Json.Linq.JValue)o1["user_nick"];
                        if (o5 != null)
                        {
                            userNick = DataConvert.ToString(o5.Value);
                        }
                        #endregion
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions, including HTTP error statuses that GetResponse throws as
                    // WebException and JSON parse errors, are logged and swallowed.
                    Log.WriteLog(ex);
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader.Dispose();
                    }
                    if (responseStream != null)
                    {
                        responseStream.Close();
                        responseStream.Dispose();
                    }
                    if (httpWebResponse != null)
                    {
                        httpWebResponse.Close();
                    }
                }
            } while (httpWebResponse == null && ++iTry <=3);//如果不成功继续重试三次

        }


        /// <summary>
        /// Closes without setting OK, so the ShowViewFor... methods return false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {

            // Opens the order page in the default browser.
            string url = GetOrderUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            // Opens the authorization page so the user can obtain a code to paste.
            string url = GetRedirectUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            //清空
            txtGetCode.Text = "";
            string str = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard; the error is swallowed and treated as an empty clipboard.
                str = Clipboard.GetText();
            }
            catch
            {
            }

            //授权验证码和授权码是一样的
            if (!string.IsNullOrEmpty(str))
            {
                txtGetCode.Text = str;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }


        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the configured help page, falling back to a built-in address when the setting
            // is empty.
            string url = AppConfig.GetConfig("AppConfig", "Jingdong", "HowToGetJingdongAuthCode");
            if (string.IsNullOrEmpty(url))
            {
                url = @"http://help.example/help/3929.html";
            }

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 取得跳转Url
        /// </summary>
        /// <returns></returns>
        public string GetRedirectUrl()
        {
            // Builds the browser authorization URL from the cached login URL, app key and
            // callback, adding a base64 JSON state that ParseState can read back.
            string url = Service.Cache.JDAppInfo.LoginUrl;
            url = UrlUtil.RemoveParmFromUrl(url, "client_id");
            url = UrlUtil.AddParmToUrl(url, "client_id", Service.Cache.JDAppInfo.JdAppKey);

            url = UrlUtil.RemoveParmFromUrl(url, "redirect_uri");
            url = UrlUtil.AddParmToUrl(url, "redirect_uri", Service.Cache.JDAppInfo.CallbackUrl);

            string state = string.Empty;
            // For a stored shop the state carries its user name, its order deadline as end_date,
            // and its Awssecret as item_code when set.
            if (this.ViewEntity.ShopId > 0)
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shopEntity = Tool.ToolServer.ShopData.GetShopById(this.ViewEntity.ShopId);
                if (shopEntity != default(Renrafen.ToolBox.DbEntity.Sys_shop))
                {
                    //需要生成state，内含四个参数
                    string itemCodeValue = Service.Cache.JDAppInfo.ItemCode;
                    if (!string.IsNullOrEmpty(shopEntity.Awssecret))
                    {
                        itemCodeValue = shopEntity.Awssecret;
                    }

                    TimeSpan ts;

                    // The deadline becomes whole milliseconds since 1970-01-01, the inverse of
                    // ParseState's end_date handling.
                    ts = shopEntity.OrderDeadLine - new DateTime(1970, 1, 1);
                    long ptokenDate = DataConvert.ToLong(ts.TotalMilliseconds);

                    state = "{\"jos_parameters\":  {\r\n                        \"app_key\":\"" + Service.Cache.JDAppInfo.JdAppKey + "\","
                            + "\r\n                        \"end_date\":" + ptokenDate.ToString() + ",\r\n                        \"item_code\":\"" + itemCodeValue + "\","
                            + "\r\n                        \"user_name\":\"" + shopEntity.Username + "\",\r\n" + "                        \"version_no\":1\r\n                      }\r\n                    }";
                    state = Base64.ToBase64(state);
                }
            }

            // New shops, or a shop that could not be loaded, use the current time, the default
            // item code and the typed account.
            if (string.IsNullOrEmpty(state))
            {
                //需要生成state，内含四个参数

                TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1);
                long ptokenDate = DataConvert.ToLong(ts.TotalMilliseconds);

                state = "{\"jos_parameters\":  {\r\n                        \"app_key\":\"" + Service.Cache.JDAppInfo.JdAppKey + "\","
                        + "\r\n                        \"end_date\":" + ptokenDate.ToString() + ",\r\n                        \"item_code\":\"" + Service.Cache.JDAppInfo.ItemCode + "\","
                        + "\r\n                        \"user_name\":\"" + txtAcount.Text.Trim()+ "\",\r\n" + "                        \"version_no\":1\r\n                      }\r\n                    }";
                state = Base64.ToBase64(state);
            }

            url = UrlUtil.RemoveParmFromUrl(url, "state");
            url = UrlUtil.AddParmToUrl(url, "state", state);

            // Fallback when the built URL is empty: a service page address built from the cached
            // service and item codes.
            if (string.IsNullOrEmpty(url))
            {
                url = @"http://fw.jd.com/ser/using.action?serviceCode=" + Service.Cache.JDAppInfo.ServiceCode + "&itemCode=" + Service.Cache.JDAppInfo.ItemCode;
            }

            return url;
        }

        /// <summary>
        /// Converts the account to half-width and keeps the shop name as the prefix plus the
        /// account while the user has not typed a different name.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            //全角转半角
            string txtTemp = ToDBC(txtAcount.Text);
            if (txtTemp != txtAcount.Text)
            {
                // Writing Text raises this handler again, but the second pass finds nothing to
                // convert, so it does not recurse further.
                txtAcount.Text = txtTemp;
            }

            //设置店铺名称
            string tempShopName = txtShopName.Text.Trim();
            string prefix = "京东_";

            if (tempShopName.Length >= prefix.Length)
            {
                if (tempShopName.IndexOf(prefix, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    tempShopName = tempShopName.Substring(prefix.Length);
                }
            }

            // Refreshes the name when it is empty after stripping the prefix, or differs from the
            // account by one trailing character either way. Example: account "abc" and shop
            // "京东_ab" strip to "ab"; "abc" starts with "ab" and 2+1 equals 3, so the shop becomes
            // "京东_abc". A custom name such as "store" is left alone.
            if (tempShopName.Length <= 0 || (txtTemp.IndexOf(tempShopName, StringComparison.OrdinalIgnoreCase) == 0 && (tempShopName.Length + 1) == txtTemp.Length)
                                            || (tempShopName.IndexOf(txtTemp, StringComparison.OrdinalIgnoreCase) == 0 && tempShopName.Length == (txtTemp.Length + 1)))
            {
                txtShopName.Text = prefix + txtTemp;
            }
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // U+3000, the ideographic space, becomes an ordinary space.
                if (c[i] == 12288)//全角空格
                {
                    c[i] = (char)32;
                    continue;
                }

                // Full-width forms 65281 to 65374 shift down by 65248 to ASCII 33 to 126; for
                // example 'Ａ' (65313) becomes 'A' (65). Other characters are kept.
                if (c[i] > 65280 && c[i] < 65375)//全角字符（除空格）根据关系转化
                    c[i] = (char)(c[i] - 65248);
            }

            return new string(c);
        }

        /// <summary>
        /// Copies the authorization URL to the clipboard for users who open it in another browser.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //复制链接
            string url = GetRedirectUrl();

            Clipboard.SetDataObject(url);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void ckbIsJDWL_CheckedChanged(object sender, EventArgs e)
        {
            //京东物流需要注意的地方提示
            if (ckbIsJDWL.Checked)
            {
                // Asks for confirmation when the box becomes checked; answering No unchecks it,
                // which raises this handler again with Checked false and does nothing.
                DialogResult dr = XtraMessageBox.Show("此选项为虚拟京东店铺提供，以方便没有京东店铺的商家打印京东快递，请有店铺的商家不要勾选，是否确认勾选？", "操作提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                {
                    ckbIsJDWL.Checked = false;
                    return;
                }
                else
                {
                    // The box is already checked, so this assignment raises no further event.
                    ckbIsJDWL.Checked = true;
                }
            }
        }
        #endregion 控件事件
    }
}
