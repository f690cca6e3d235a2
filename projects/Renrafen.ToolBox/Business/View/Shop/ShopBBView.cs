/*
 * A modal WinForms dialog that adds or edits a shop account for an external shop platform and gets
 * its access token through a two-step authorization. ShowViewForAddShop and ShowViewForEditShop
 * fill the controls and block in ShowDialog. btnSave_Click validates the input, turns the pasted
 * authorization text into a token through BaseCheck and GetAcessToken, copies the fields into the
 * shared ViewEntity and hands it to Presenter.OnSave. OnSaveSuc closes the dialog with an OK
 * result, and OnSaveFail shows an error and leaves it open. The token exchange is a plain HTTP GET
 * that is retried while the service reports that it is busy.
 */
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Drawing;
using System.Net;
using System.IO;

using System.Windows.Forms;
using Newtonsoft.Json;
using System.Text;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using System.Security.Cryptography;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal class ShopBBView :  DevExpress.XtraEditors.XtraForm, IShopBBView, IViewBase
    {
        #region 控件定义&初始化

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label2;

        private DevExpress.XtraEditors.SimpleButton btnOrder;



        private DevExpress.XtraEditors.SimpleButton btnSave;

        private System.Windows.Forms.Label label4;

        private DevExpress.XtraEditors.LabelControl labelControl1;

        private DevExpress.XtraEditors.SimpleButton btnPaste;

        private System.Windows.Forms.TextBox txtAuthCode;

        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;

        private DevExpress.XtraEditors.SimpleButton btnCancel;

        private RenrafenLabel renrafenLabel3;

        private DevExpress.XtraEditors.GroupControl groupBox1;

        private DevExpress.XtraEditors.PictureEdit pictureEdit1;

        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;

        private RenrafenLabel renrafenLabel1;

        private RenrafenLabel renrafenLabel2;

        private DevExpress.XtraEditors.TextEdit txtAcount;

        private DevExpress.XtraEditors.TextEdit txtShopName;

        private DevExpress.XtraEditors.LabelControl label1;



        private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;

        private DevExpress.XtraEditors.SimpleButton btn_regist;



        private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;

        private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;

        private RenrafenLabel renrafenLabel11;

        private RenrafenLabel renrafenLabel10;

        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;

        private LinkLabel linkLabel1;

        /// <summary>
        /// Designer container for non-visual components; Dispose frees it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The form icon is set after InitializeComponent so that it replaces any icon set by the
        /// designer.
        /// </summary>
        public ShopBBView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Setting DialogResult to OK before Close makes the pending ShowDialog call return OK, so
        /// the ShowView method that opened the form returns true.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) { return; }

            ErrInfoShow.ShowError(this.ViewEntity);
        }


        /// <summary>
        /// Clears every field and sets ViewEntity to null, so the next read of ViewEntity creates a
        /// fresh entity rather than reusing one from an earlier edit. The account box stays
        /// editable for a new shop. Returns true only when the dialog closes with OK, which happens
        /// through OnSaveSuc.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
           
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";
            this.ViewEntity = null;

            this.lblAuthcodeInfo.Visible = false;

            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// viewEntity must not be null, because its properties are read at once. The account is
        /// locked, and the caller's entity becomes ViewEntity, so a save writes into that same
        /// object. The red expired-code label is shown only when the stored AuthCode is null or
        /// empty.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AuthCode;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;
            this.ViewEntity = viewEntity;

            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }
            this.ShowDialog();
            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Must be assigned before the user clicks Save, because btnSave_Click calls
        /// Presenter.OnSave without a null check.
        /// </summary>
        public IShopBBPresenter Presenter { get; set; }

        #endregion 控件定义&初始化

        #region viewEntity

        /// <summary>
        /// Binds the account, shop name and auth code text boxes to the entity's properties of the
        /// same names. A null entity is ignored, so ViewEntity's setter can accept null.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) { return; }
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
           
        }

        /// <summary>
        /// Backing field for ViewEntity. Null means no entity has been created or assigned yet.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        /// <summary>
        /// Lazily creates and binds a new entity on first read. Setting a value rebinds the
        /// controls to it, and setting null defers creation until the next read.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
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
                this.RegisterCtlToShopViewEntity(this._viewEntity);
            }
        }

        #endregion

        #region Event methods

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/services/Service.aspx?id=49";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        

        /// <summary>
        /// Builds the authorization page URL by appending the app key from BBAppInfo. The same URL
        /// is opened by btnGetAuthCode, copied by the copy link and reopened after a failed token
        /// exchange.
        /// </summary>
        public string GetRedirectUrl()
        {
            string redirect_url = @"https://api.open.beibei.com/outer/oauth/app.html?params={}&app_id=" + BBAppInfo.BBAppKey;

            return redirect_url;
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string redirect_url = GetRedirectUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(redirect_url);
        }

        /// <summary>
        /// The box is cleared first, so it stays empty when the clipboard holds no text. Any
        /// exception from Clipboard.GetText, for example when another process holds the clipboard,
        /// is swallowed and handled the same as an empty clipboard.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            txtAuthCode.Text = "";
            string pastText = null;
            try
            {
                pastText = Clipboard.GetText();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(pastText))
            {
                this.txtAuthCode.Text = pastText;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        /// <summary>
        /// The account is required. The other fields are not checked here.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;

            if (txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入贝贝网店帐号");
                return;
            }

            // isStep2 is read from the raw text before BaseCheck runs, because BaseCheck replaces
            // txtAuthCode's text with the bare token when an exchange succeeds.
            bool isStep2 = false;
            string authCode = this.txtAuthCode.Text.Trim();
            if (authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                isStep2 = true;
            }
            else
            {
                isStep2 = false;
            }
            // When BaseCheck fails it has already shown a message, so the handler simply returns
            // and the dialog stays open.
            bool suc = this.BaseCheck(out token, out userName, out needOrder, out expires_in,out refresh_token,out re_expires_in);
            if (suc == false)
            {
                return;
            }

            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = token;
            this.ViewEntity.SysId = 38;
            this.ViewEntity.SsUserName = this.txt_renrafenUserName.Text;
            this.ViewEntity.SsPwd = this.txt_renrafenPwd.Text;

            // Expiry and refresh fields are written only for step-2 input. Otherwise HasExpiryInfo
            // is cleared and those fields keep their earlier values.
            if (isStep2)
            {
                this.ViewEntity.Remark = refresh_token;
                this.ViewEntity.R2_expires_in = expires_in;
                this.ViewEntity.W2_expires_in = re_expires_in;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }
            ShopViewEntity viewEntity = this.ViewEntity;
            this.Presenter.OnSave(viewEntity);
        }

        /// <summary>
        /// Turns the auth code text box into a token. Text without "token=" is taken as a token as
        /// it stands. Otherwise the value after "token=" is exchanged through GetAcessToken.
        /// Returns false after showing a message when the box is empty or the exchange yields no
        /// token.
        /// </summary>
        private bool BaseCheck(out string token, out string userName, 
            out bool needOrder, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
        {
            bool suc = true;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;

            string txtCode = this.txtAuthCode.Text.Trim();

            if (string.IsNullOrEmpty(txtCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }
            string real_code = string.Empty;
            //第一次输入授权
            if (txtCode.IndexOf("token=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = txtCode;
                return suc;
            }


            //第二次输入授权码
            int index = txtCode.IndexOf("token=", StringComparison.OrdinalIgnoreCase);
            // Takes the text after the first "token=" and up to the next "&". For example,
            // "x?token=abc&state=9" gives "abc". If no "&" follows, the rest of the string is
            // used.
            real_code = txtCode.Substring(index + "token=".Length);
            int index2 = real_code.IndexOf("&");
            if (index2 > 0)
            {
                real_code = real_code.Substring(0, index2);
            }

            string state = string.Empty;

            // The state value is cut out in the same way when "state=" is present.
            index = txtCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                state = txtCode.Substring(index + "state=".Length);
                index2 = state.IndexOf("&");
                if (index2 > 0)
                {
                    state = state.Substring(0, index2);
                }
            }

            string errMsg = string.Empty;
            this.GetAcessToken(real_code, out userName, out token, out needOrder, out errMsg, out expires_in,out refresh_token,out re_expires_in);

            // An empty token means the exchange failed or was rejected. The box is cleared in
            // every failure branch, so the user has to paste a new code.
            if (string.IsNullOrEmpty(token))
            {
                if (needOrder)
                {
                    this.txtAuthCode.Text = string.Empty;
                    XtraMessageBox.Show("授权码失效或已过期，请重新获取");
                }
                else
                {
                    this.txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        if (errMsg.IndexOf("请联系主账号添加权限") >= 0)
                        {
                            XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                            // The help URL comes from the application config, under the keys given
                            // here.
                            string url = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                            UrlUtil.OpenUrlUseDefaultBrowser(url);
                            return false;
                        }
                    }
                    XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
                    string url2 = GetRedirectUrl();
                    UrlUtil.OpenUrlUseDefaultBrowser(url2);
                }
                return false;
            }
            // Putting the bare token back in the box means a second Save takes the branch that
            // uses the text directly, without exchanging it again.
            this.txtAuthCode.Text = token;
            return suc;
        }

        /// <summary>
        /// Calls the token endpoint with the code as the "token" query parameter. Sets needOrder
        /// when the JSON has a "success" value other than "true" or "True". Otherwise reads
        /// "session" into token and "user" into userName. Any exception, including one from doGet,
        /// is logged and leaves token empty.
        /// </summary>
        private void GetAcessToken(string code, out string userName, out string token,
            out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token,out DateTime re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;

            string url = "https://api.open.beibei.com/outer/oauth/token.html";
            url = UrlUtil.AddParmToUrl(url, "token", code);

            WebResponse rsp = null;
            Stream stream = null;
            StreamReader sr = null;

            try
            {
                    string s = string.Empty;
                    // Makes up to three attempts. It stops at the first non-empty reply that lacks
                    // the busy marker and sleeps one second after every other attempt, so the
                    // worst case adds three seconds. An exception inside the loop ends all
                    // remaining attempts at once.
                    for (int j = 1; j <= 3; j++)
                    {
                        s = this.doGet(url);
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (s.IndexOf("请稍等系统繁忙") < 0)
                            {
                                break;
                            }
                        }

                        System.Threading.Thread.Sleep(1000);
                    }


                    if (!string.IsNullOrEmpty(s))
                    {
                        // A reply that is not a JSON object throws here, and the catch below logs
                        // it.
                        JObject jo = (JObject)JsonConvert.DeserializeObject(s);
                        JValue jvSuccess = (JValue) jo["success"];
                        if (jvSuccess != null && DataConvert.ToString(jvSuccess.Value) != "true" && DataConvert.ToString(jvSuccess.Value)!="True")
                        {
                            needOrder = true;
                            return;
                        }

                        JValue jv1 = (JValue)jo["session"];
                        if (jv1 != null)
                        {
                            token = DataConvert.ToString(jv1.Value);
                        }

                        JValue jv = (JValue)jo["user"];
                        if (jv != null)
                        {
                            userName = DataConvert.ToString(jv.Value);
                        }
                    }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }

        /// <summary>
        /// The timeout is 300 × 1000 × 10 = 3,000,000 ms, which is 50 minutes, so a stalled request
        /// blocks the UI thread for a long time.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 300 * 1000 * 10;
            return req;
        }

        /// <summary>
        /// Decodes the body with the charset the response declares, or with UTF-8 when it declares
        /// none. The response is closed by GetResponseAsString. GetResponse throws on HTTP error
        /// status codes.
        /// </summary>
        private string doGet(string url)
        {
            HttpWebRequest req = GetWebRequest(url, "GET");
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
            string characterSet = rsp.CharacterSet;
            if (string.IsNullOrEmpty(characterSet))
            {
                characterSet = "UTF-8";
            }
            Encoding encoding = Encoding.GetEncoding(characterSet);
            return this.GetResponseAsString(rsp, encoding);
        }

        /// <summary>
        /// Reads the whole body as text. The finally block closes the reader, the stream and the
        /// response, so callers must not use rsp afterwards.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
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
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// Closing a modal form without setting DialogResult leaves it as Cancel, so the ShowView
        /// method returns false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the account into the shop name while the shop name is empty or differs from the
        /// account by exactly one character at the end. For example, with shop name "abc", typing
        /// "abcd" gives "abcd", and deleting back to "ab" gives "ab". Once the user edits the shop
        /// name in some other way, it stops following the account.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string account = txtAcount.Text.Trim();
            if (txtShopName.Text.Trim().Length == 0 ||
                 (account.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0 &&
                  txtShopName.Text.Trim().Length + 1 == account.Length
                  || txtShopName.Text.Trim().IndexOf(account, StringComparison.OrdinalIgnoreCase) == 0 &&
                  txtShopName.Text.Trim().Length == account.Length + 1)) { txtShopName.Text = account; }
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/help/4110.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor.example/services/Service.aspx?id=49";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #region 将时间时间转换为时间戳，将时间戳转换为服务器时间

        /// <summary>
        /// Whole seconds since 1970-01-01, with no time-zone conversion. For example, 1970-01-01
        /// 00:01:00 gives "60".
        /// </summary>
        private string GetTimeStamp(DateTime time)
        {
            return Convert.ToInt64((time - new DateTime(1970, 1, 1, 00, 0, 0, 000)).TotalSeconds).ToString();
        }

        /// <summary>
        /// Appending seven zeros turns seconds into 100 ns ticks. For example, "60" becomes
        /// 600,000,000 ticks, which is 60 seconds, added to the epoch converted to local time.
        /// Non-numeric input makes long.Parse throw.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        #endregion 将时间时间转换为时间戳，将时间戳转换为服务器时间

        /// <summary>
        /// Copies the authorization URL instead of opening it, so the user can paste it into a
        /// browser of their choice.
        /// </summary>
        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = GetRedirectUrl();
            Clipboard.SetDataObject(url);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        #endregion Event methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal. The components container is disposed only on an explicit
        /// Dispose call.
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
        /// Designer-generated layout. Each BeginInit is paired with an EndInit at the end. The auth
        /// code box and the password box mask their text with '*', and the button and link events
        /// are wired here.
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
            this.btn_getSecretBack = new DevExpress.XtraEditors.SimpleButton();
            this.btn_regist = new DevExpress.XtraEditors.SimpleButton();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.txt_renrafenPwd = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txt_renrafenUserName = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel11 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel10 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(78, 299);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(297, 229);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(300, 194);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购本软件";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(277, 343);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(297, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(299, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入贝贝店帐号";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(186, 295);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(74, 169);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(212, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(300, 247);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 342);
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
            this.groupBox1.Controls.Add(this.btn_getSecretBack);
            this.groupBox1.Controls.Add(this.btn_regist);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.txt_renrafenPwd);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.txt_renrafenUserName);
            this.groupBox1.Controls.Add(this.btnGetAuthCode);
            this.groupBox1.Controls.Add(this.renrafenLabel11);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.renrafenLabel10);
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
            this.groupBox1.Size = new System.Drawing.Size(438, 331);
            this.groupBox1.TabIndex = 14;
            // 
            // btn_getSecretBack
            // 
            this.btn_getSecretBack.Location = new System.Drawing.Point(301, 117);
            this.btn_getSecretBack.Name = "btn_getSecretBack";
            this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
            this.btn_getSecretBack.TabIndex = 78;
            this.btn_getSecretBack.Text = "找回飞帆密码";
            this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.Location = new System.Drawing.Point(301, 83);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.Size = new System.Drawing.Size(108, 23);
            this.btn_regist.TabIndex = 77;
            this.btn_regist.Text = "注册飞帆账号";
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(297, 273);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // txt_renrafenPwd
            // 
            this.txt_renrafenPwd.Location = new System.Drawing.Point(75, 117);
            this.txt_renrafenPwd.Name = "txt_renrafenPwd";
            this.txt_renrafenPwd.Properties.PasswordChar = '*';
            this.txt_renrafenPwd.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenPwd.TabIndex = 76;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(14, 173);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // txt_renrafenUserName
            // 
            this.txt_renrafenUserName.Location = new System.Drawing.Point(75, 84);
            this.txt_renrafenUserName.Name = "txt_renrafenUserName";
            this.txt_renrafenUserName.Size = new System.Drawing.Size(214, 21);
            this.txt_renrafenUserName.TabIndex = 75;
            // 
            // renrafenLabel11
            // 
            this.renrafenLabel11.AutoSize = true;
            this.renrafenLabel11.Location = new System.Drawing.Point(8, 117);
            this.renrafenLabel11.Name = "renrafenLabel11";
            this.renrafenLabel11.ShowSuffix = true;
            this.renrafenLabel11.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel11.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel11.SuffixText = "*";
            this.renrafenLabel11.TabIndex = 74;
            this.renrafenLabel11.Text = "飞帆密码*";
            // 
            // renrafenLabel10
            // 
            this.renrafenLabel10.AutoSize = true;
            this.renrafenLabel10.Location = new System.Drawing.Point(8, 87);
            this.renrafenLabel10.Name = "renrafenLabel10";
            this.renrafenLabel10.ShowSuffix = true;
            this.renrafenLabel10.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel10.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel10.SuffixText = "*";
            this.renrafenLabel10.TabIndex = 73;
            this.renrafenLabel10.Text = "飞帆账号*";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 330);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(8, 17);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "贝贝账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(8, 47);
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
            this.txtAcount.Location = new System.Drawing.Point(75, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(76, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(299, 46);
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
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(21, 346);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 23;
            this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(388, 273);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 94;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // ShopBBView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 373);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopBBView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "贝贝店铺配置";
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

        #endregion
    }
}
