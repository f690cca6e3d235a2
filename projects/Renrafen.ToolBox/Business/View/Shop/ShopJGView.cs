/*
 * Collects an account, a shop name and an authorization code in a modal dialog, and hands a filled
 * ShopViewEntity to the presenter for saving. The caller opens the dialog through
 * ShowViewForAddShop or ShowViewForEditShop, and those return true only after the presenter calls
 * OnSaveSuc, which sets DialogResult to OK. On Save, BaseCheck reads the text in txtAuthCode. Text
 * containing "code=" is treated as a browser redirect: the code is cut out and exchanged for a
 * token by GetAcessToken, which calls a signed HTTP GET through doGet and parses the nested JSON
 * reply. Other text is kept as an existing token. The ViewEntity property binds the three text
 * controls to whichever entity is current, and btnSave_Click writes into that same entity before
 * calling Presenter.OnSave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;

using ZALLEFEN.Common;
using ZALLEFEN;


namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 金瓜店铺view
    /// </summary>
    internal class ShopJGView : XtraForm, IShopJGView
    {
        /// <summary>
        /// Backing field for ViewEntity; stays null until the getter creates an entity or the
        /// setter assigns one.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        bool  GetNewAuthCode = false;
        public ShopJGView()
        {
            InitializeComponent();
            
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IShopView 成员

        /// <summary>
        /// 保存店铺成功。此方法由presenter调用
        /// </summary>
        public void OnSaveSuc()
        {
            // ShowDialog in the ShowViewFor methods returns once the form closes, and because
            // DialogResult is OK here, those methods report true.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 保存店铺失败。此方法由presenter调用
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            object theObject = null;
            // GetError returns the message text; the object it also hands back is not used here.
            string  error = viewEntity.GetError(out theObject);
            XtraMessageBox.Show(error);
            // The error is shown to the user first and only then cleared from the entity.
            viewEntity.ClearError();
            // Any message that does not contain the marker text "甩手" is handled as an
            // authorization problem, so the authorization page also opens in the browser; a
            // message containing it is only shown.
            if (error.IndexOf("甩手") < 0)
            {
                string url = GetRedirectUrl();

                CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public bool ShowViewForAddShop()
        {
             GetNewAuthCode = false;
            this.txtAcount.Enabled = true;
            _renrafenUsername = "";
            txtAcount.Text = "";
           
            txtShopName.Text = "";
            txtAuthCode.Text = "";
            // Goes through the setter; the null makes RegisterCtlToShopViewEntity return at once,
            // so the next read of ViewEntity creates a fresh entity and binds the controls to it.
            this.ViewEntity = null;
            lblAuthcodeInfo.Visible = false;
           
            // Blocks until the form closes; only OnSaveSuc leaves DialogResult as OK, so Cancel or
            // closing the window gives false.
            this.ShowDialog();
            
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // Account stays fixed in edit mode; ShowViewForAddShop enables the box again.
            txtAcount.Enabled = false;
            txtAcount.Text = viewEntity.Acount;
            txtShopName.Text = viewEntity.ShopName;
            txtAuthCode.Text = viewEntity.AuthCode;
            // Binds the controls to the caller's entity, so btnSave_Click later writes into the
            // object passed in here.
            this.ViewEntity = viewEntity;
            // The red hint below the buttons is shown only when the stored entity has no auth
            // code.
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

            return false;
        }

        /// <summary>
        /// Assigned from outside; btnSave_Click calls Presenter.OnSave, so it must be set before
        /// the user can save.
        /// </summary>
        public IShopJGPresenter Presenter
        {
            get;
            set;
        }
       
        /// <summary>
        /// Links entity property names to the text controls; a null entity is ignored so the setter
        /// can accept null.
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

        /// <summary>
        /// Lazily creates and binds an entity on first read, so btnSave_Click can write fields even
        /// in add mode.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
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


        #region SzSdk调用

        /// <summary>
        /// The redirect address is appended to the query string as is, without URL encoding.
        /// </summary>
        public string GetRedirectUrl()
        {
            string redirectUrl = "http://shopauth.example/mt.aspx";
            string url = "https://www.jingua168.com/w/userauthor?appkey=YOUR_APP_KEY&redirect_url=" + redirectUrl;
            return url;
        }

        string _renrafenUsername = "";
        /// <summary>
        /// Returns false after showing a message when no usable token results. Text without "code="
        /// is returned unchanged as the token, which is how an already-saved token from edit mode
        /// passes. Redirect text goes through GetAcessToken instead. Apart from token, the out
        /// values are filled only on the exchange path.
        /// </summary>
        private bool BaseCheck(out string token, out string userName, out bool needOrder, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in, out string lastUseTime)
        {
            bool result = true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;
            lastUseTime = string.Empty;
            string authCode = txtAuthCode.Text.Trim() ;
            if (string.IsNullOrEmpty(authCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码");
                return false;
            }
            
                string codeTemp = String.Empty;

                // The "code=" search ignores case, matching the isNew test in btnSave_Click.
                if (authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    token = authCode;
                    return result;
                }
                else
                {
                    int codeStartIndex = authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                    codeTemp = authCode.Substring(codeStartIndex + 5);
                    var andIndex = codeTemp.IndexOf("&");
                    if (andIndex > 0)
                    {

                        codeTemp = codeTemp.Substring(0, andIndex);
                    }
                    DateTime re_expires_inTemp = new DateTime();
                    String refresh_tokenTemp = string.Empty;
                    String refresh_tokenLastUseTimeTemp = string.Empty;
                    // The state parameter is cut out of the full text the same way as code, ending
                    // at the next '&'.
                    codeStartIndex = authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                    if (codeStartIndex >= 0)
                    {
                        refresh_tokenLastUseTimeTemp = authCode.Substring(codeStartIndex + 6);
                        andIndex = refresh_tokenLastUseTimeTemp.IndexOf("&");
                        if (andIndex > 0)
                        {
                            refresh_tokenLastUseTimeTemp = refresh_tokenLastUseTimeTemp.Substring(0, andIndex);
                        }
                    }
                    string errMsg = string.Empty;

                    // An empty token means failure; needOrder is true only when the service
                    // answered with a non-empty ErrorMsg.
                    GetAcessToken( codeTemp, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in, out lastUseTime);
                    if (string.IsNullOrEmpty(token))
                    {
                        
                        if (needOrder)
                        {
                            // The box is cleared on every failure, so the user has to fetch and
                            // paste a new code.
                            txtAuthCode.Text = string.Empty;
                            XtraMessageBox.Show("授权码错误");
                            return false;
                        }
                        else
                        {
                            txtAuthCode.Text = string.Empty;

                            #region 添加子账号没有权限 的处理

                            if (!string.IsNullOrEmpty(errMsg))
                            {
                                // A sub-account without permission gets the error text plus a help
                                // page, whose address is read from the application config.
                                if (!string.IsNullOrEmpty(errMsg) &&errMsg.IndexOf("请联系主账号添加权限") >= 0)
                                {
                                    XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                    string helpUrl = CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                    CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
                                    return false;
                                }
                            }
                            #endregion

                            // Any other failure, including a network error swallowed inside
                            // GetAcessToken, ends here and reopens the authorization page.
                            XtraMessageBox.Show($"授权码不正确或已过期！{Environment.NewLine}请重新获取授权码");

                            string url = GetRedirectUrl();

                            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }
                    else
                    {
                        // The code is replaced by the token, so a second Save treats the box as an
                        // existing token and skips the exchange.
                        txtAuthCode.Text = token;
                        return result;
                    }

                }
        }

        /// <summary>
        /// Every out value starts at empty or DateTime.MinValue and keeps that value on any
        /// failure. The dictionary holds the code and appKey that are signed with the secret by
        /// JGParamHelper.GetSign, and the same pairs plus the sign are appended to the query
        /// string.
        /// </summary>
        private void GetAcessToken( String code, out String userName, out String token, out bool needOrder, out String errMsg, out DateTime expires_in, out String refresh_token, out DateTime re_expires_in, out String lastUseTime)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            lastUseTime = string.Empty;
            Dictionary<string, string> tmpparams = new Dictionary<string, string>();
            tmpparams.Add("appKey", "YOUR_APP_KEY");
            tmpparams.Add("code", code);
            string apiUrl = "http://upapi.jingua168.com/tools/user/GetTokenByCode";
            apiUrl = CommonUtil.UrlUtil.AddParmToUrl(apiUrl, "code", code);
            apiUrl = CommonUtil.UrlUtil.AddParmToUrl(apiUrl, "appKey", "YOUR_APP_KEY");
            apiUrl = CommonUtil.UrlUtil.AddParmToUrl(apiUrl, "sign", JGParamHelper.GetSign("",tmpparams, "YOUR_APP_SECRET"));


            try
            {
                string data = string.Empty;
                data = doGet(apiUrl);
                if (!String.IsNullOrEmpty(data))
                {
                    // The reply is a JSON object; a non-empty ErrorMsg stops parsing and sets
                    // needOrder, and BaseCheck then shows the wrong-code message.
                    JObject obj =(JObject) JsonConvert.DeserializeObject(data);
                    JValue jv = (JValue)obj["ErrorMsg"];
                    if (jv != null && !string.IsNullOrEmpty(CommonUtil.DataConvert.ToString(jv.Value)))
                    {
                        needOrder = true;
                        return;
                    }

                    jv = (JValue)obj["ResultMsg"];
                    if (jv != null)
                    {
                        // ResultMsg carries a JSON string, not an object, so it is parsed a second
                        // time to reach the token fields.
                        obj = (JObject)JsonConvert.DeserializeObject(CommonUtil.DataConvert.ToString(jv.Value));

                        JValue token_jv = (JValue)obj["AccessToken"];
                        if (token_jv != null)
                        {
                            token = CommonUtil.DataConvert.ToString(token_jv.Value);
                        }

                        jv = (JValue)obj["ExpiresTime"];
                        if (jv != null)
                        {
                            // ExpiresTime is read as seconds from now; for example, 7200 gives the
                            // current local time plus two hours.
                            expires_in = DateTime.Now.AddSeconds(CommonUtil.DataConvert.ToDouble(jv.Value));
                        }

                        jv = (JValue)obj["RefreshToken"];
                        if (jv != null)
                        {
                            refresh_token = CommonUtil.DataConvert.ToString(jv.Value);
                        }


                        jv = (JValue)obj["LastUseTime"];
                        if (jv != null)
                        {
                            lastUseTime = CommonUtil.DataConvert.ToString(jv.Value);
                        }
                    }

                }

            }
            catch (System.Exception ex)
            {
                // Exceptions here, such as a reply that is not a JSON object, are logged and
                // swallowed, leaving token empty for BaseCheck.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {

            }

        }


        /// <summary>
        /// Converts a Unix timestamp in seconds to local time. Appending seven zeros multiplies by
        /// 10^7, the number of ticks per second; for example, "60" becomes 600000000 ticks, one
        /// minute after the epoch. long.Parse throws on non-digit input.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            // The epoch is shifted into the machine's time zone before the offset is added.
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return start.Add(toNow);
        }
        #region 增删改功能

        /// <summary>
        /// Returns "" on any failure: connection errors, timeouts, and non-success statuses, which
        /// GetResponse raises as WebException.
        /// </summary>
        private string doGet(string url)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the value set in GetWebRequest because it is
                // assigned afterwards.
                req.Timeout = 15000;

                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();

                string charset = rsp.CharacterSet;
                // When the response has no charset, UTF-8 is used; an unknown charset name throws
                // and is caught, also giving "".
                if(string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }

                Encoding encoding = Encoding.GetEncoding(charset);
                String result = GetResponseAsString(rsp, encoding);
                return result;
            }
            catch (System.Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);

                return "";
            }
        }
        /// <summary>
        /// Builds the request with keep-alive and a fixed user agent; doGet sets its own timeout
        /// afterwards.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
            return req;
        }

        /// <summary>
        /// The finally block closes the reader, the stream and the response whether or not the read
        /// succeeded, so rsp cannot be used after this call.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            System.IO.Stream stream = null;
            StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null) { reader.Close(); reader.Dispose(); }
                // Closing the reader normally closes the stream as well; closing it a second time
                // has no further effect.
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }

        }

        #endregion


        #endregion

        #region 获取授权码

        /// <summary>
        /// Both text boxes must be non-empty before the authorization page opens; whitespace alone
        /// counts as filled here.
        /// </summary>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = GetRedirectUrl();
            if (string.IsNullOrEmpty(txtAcount.Text))
            {
               XtraMessageBox.Show("请先填写金瓜账号");
                   return;
            }

            if( string.IsNullOrEmpty(txtShopName.Text))
            {
            XtraMessageBox. Show("请先填写金瓜密码");
                return  ;
            }
           
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first, so an empty clipboard leaves the box empty rather than holding an old
            // code.
            txtAuthCode.Text = "";
            string ClipboardText = null;
            try
            {
                // Clipboard access can throw, for example when another process holds the
                // clipboard; the empty catch turns that into the "no data" message.
                ClipboardText = System.Windows.Forms.Clipboard.GetText();
            }
            catch { }

            if (!string.IsNullOrEmpty(ClipboardText))
            {
                txtAuthCode.Text = ClipboardText;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        #endregion

        #region 保存

        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            string lastUseTime = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;

            string localLastUseTime = string.Empty;
            // Unlike btnGetAuthCode_Click, this check trims, so an account of only spaces is
            // rejected.
            if (!(txtAcount.Text.Trim().Length > 0))
            {
                XtraMessageBox.Show("请先输入金瓜帐号");
                return;
            }

            // Must be computed before BaseCheck, because a successful exchange overwrites
            // txtAuthCode with the token and removes "code=".
            bool isNew = txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

            var b = BaseCheck(out token, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in, out localLastUseTime);

            if (!b)
            {
                return;
            }
            ViewEntity.ShopName = txtShopName.Text.Trim();
            ViewEntity.Acount = txtAcount.Text.Trim();
            
                ViewEntity.AuthCode = token;
            // On the existing-token path BaseCheck leaves this value as an empty string.
            ViewEntity.OrderDeadLine = CommonUtil.DataConvert.ToDateTime(localLastUseTime);
            ViewEntity.SysId = 43;
            // Refresh token and expiry are written only after a fresh code exchange; a reused
            // token marks the entity as having no expiry info.
            if (isNew)
            {


                ViewEntity.Remark = refresh_token;

                ViewEntity.R2_expires_in = expires_in;

                ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                ViewEntity.HasExpiryInfo = false;
            }
            ShopViewEntity       newEntity= ViewEntity;
            // The form stays open; the presenter answers with OnSaveSuc, which closes it, or
            // OnSaveFail, which shows the error.
            Presenter.OnSave(newEntity);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting OK makes the ShowViewFor methods return false.
            this.Close();

        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string HelpUrl = "http://help.example/help/4129.html";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(HelpUrl);
        }


        #endregion

            #region 窗体设计器生成代码

            #region Windows 窗体设计器生成的代码

            /// <summary>
            /// 必需的设计器变量。
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// 清理所有正在使用的资源。
            /// </summary>
            /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
            protected override void Dispose(bool disposing)
            {
                // components is null unless the designer added container-owned components, so the
                // null check is needed.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// 设计器支持所需的方法 - 不要
            /// 使用代码编辑器修改此方法的内容。
            /// </summary>
            private void InitializeComponent()
            {
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Location = new System.Drawing.Point(1, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(455, 245);
            this.groupBox1.TabIndex = 26;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(400, 183);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 93;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(31, 71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(0, 14);
            this.labelControl2.TabIndex = 90;
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(84, 79);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(307, 183);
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
            this.renrafenLabel3.Location = new System.Drawing.Point(32, 82);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(310, 157);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(193, 205);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 209);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "复制后，请单击";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 244);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(455, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(20, 18);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "金瓜账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(21, 47);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "店铺名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(85, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(85, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(371, 263);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(24, 267);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 27;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(285, 264);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ShopJGView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 291);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopJGView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "金瓜店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

            }

            #endregion

            #endregion

            #region 窗体设计控件

            private DevExpress.XtraEditors.GroupControl groupBox1;
            private System.Windows.Forms.LinkLabel linkLabel1;
            private DevExpress.XtraEditors.LabelControl labelControl2;
            /// <summary>
            /// Holds either the pasted redirect text or, after a successful check or an edit load,
            /// the token itself.
            /// </summary>
            private System.Windows.Forms.TextBox txtAuthCode;
            private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
            private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
            private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
            private DevExpress.XtraEditors.SimpleButton btnPaste;
            private System.Windows.Forms.Label label3;
            private DevExpress.XtraEditors.PictureEdit pictureEdit1;
            private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
            private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
            /// <summary>
            /// Disabled in edit mode and enabled again for adding.
            /// </summary>
            private DevExpress.XtraEditors.TextEdit txtAcount;
            private DevExpress.XtraEditors.TextEdit txtShopName;
            private DevExpress.XtraEditors.SimpleButton btnCancel;
            /// <summary>
            /// Its visibility is set in both ShowViewFor methods; add mode always hides it.
            /// </summary>
            private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
            private DevExpress.XtraEditors.SimpleButton btnSave;
            #endregion
        }
}
