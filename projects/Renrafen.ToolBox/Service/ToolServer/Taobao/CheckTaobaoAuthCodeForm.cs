/*
 * Shows a dialog in which the user signs in to a shop's Taobao account inside an embedded browser,
 * obtains an authorization code, and has it validated. The constructor places the caller's browser
 * in the upper panel and subscribes to its document-complete event. That handler reloads the
 * container page after a cancelled navigation, scrolls that page to the end, and copies the code
 * out of the local authorization page's query string into the text box. OK strips and decodes an
 * optional prefixed form, validates the code through TopContexGetter, and on success sets
 * AuthCode, UserId, IsTMall and Level before closing with DialogResult.OK. Closing with no
 * AuthCode asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 输入淘宝授权码的窗口
    /// </summary>
    public partial class CheckTaobaoAuthCodeForm : XtraForm
    {
        /// <summary>
        /// 淘宝授权码
        /// </summary>
        public string AuthCode { get; private set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; private set; }

        /// <summary>
        /// 是否为天猫
        /// </summary>
        public bool IsTMall { get; private set; }

        /// <summary>
        /// 店铺级别
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Supplies the shop name for the captions, the app key for URLs, and Sysid and Username
        /// for validation. The constructor dereferences it without a check.
        /// </summary>
        private Sys_shop _shop = null;

        private MyWebBrowser _wb = null;

        #region CheckTaobaoAuthCodeForm : 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="shop"></param>
        /// <param name="authCode"></param>
        public CheckTaobaoAuthCodeForm(MyWebBrowser wb, Sys_shop shop, string authCode)
        {
            // This must run first, because splitContainer1 and the other controls used below are
            // created here.
            InitializeComponent();

            this.Icon = ToolBoxIcon;

            // The browser fills Panel1. Panel2 is the fixed lower strip that holds the text box
            // and buttons.
            splitContainer1.Panel1.Controls.Add(wb);
            wb.Dock = DockStyle.Fill;

            _wb = wb;
            // An empty AuthCode means "not authorized"; FormClosing relies on this to decide
            // whether to ask for confirmation.
            this.AuthCode = string.Empty;
            this.UserId = 0;
            this.IsTMall = false;
            this.Level = 0;

            if (wb != null)
            {
                // This subscription is removed again in CheckTokenForm_FormClosing, so the browser
                // stops calling this form after it closes.
                _wb.MyDocumentComplete += new MyDocumentCompleteHandler(_wb_MyDocumentComplete);
            }

            _shop = shop;
            this.Text = "请登录淘宝店【" + shop.Name + "】，并完成授权。授权后，单击左下方的【确定】按钮";
            label1.Text = "请登录淘宝店【" + shop.Name + "】，并完成授权。授权后，单击左下方的【确定】按钮";

            // The text box is pre-filled with any code the caller already has, so OK can validate
            // it straight away.
            txtToken.Text = authCode;

            // TopMost is cleared again in CheckTokenForm_Load, so the window comes up in front
            // once but does not stay above other windows.
            this.TopMost = true;
        }
        #endregion

        #region _the_web_browser_document_completed : 文档加载完成的事件处理程序

        /// <summary>
        /// Nothing happens unless the info, document, Uri, Url and body are all present; each
        /// missing piece ends the handler silently.
        /// </summary>
        void _wb_MyDocumentComplete(WebBrowserInfo wbInfo)
        {
            if (wbInfo != null)
            {
                if (wbInfo.MyDocument != null)
                {
                    if (wbInfo.Uri != null)
                    {
                        if (!string.IsNullOrEmpty(wbInfo.Url))
                        {
                            if (wbInfo.Body != null)
                            {
                                if (wbInfo.Body.innerHTML == "NavigationCancelled"
                                    || wbInfo.Body.innerHTML == "导航已取消")
                                {
                                    // When the body is exactly one of the two navigation-cancelled
                                    // texts, the browser is sent to the container page for this
                                    // shop's app key, and the handler returns without running the
                                    // URL checks below.
                                    string newPageUrl = "http://container.api.taobao.com/container?appkey=" + TaobaoAppInfo.GetTBAppKey(_shop);
                                    _wb.Navigate2(newPageUrl);
                                    return;
                                }
                            }
                            

                            //淘宝登陆后，授权码显示的页面
                            if (wbInfo.Url.IndexOf("http://container.api.taobao.com/container?appkey=" + TaobaoAppInfo.GetTBAppKey(_shop), StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // The container page is matched case-insensitively anywhere in the
                                // URL, and the page is then scrolled to its bottom by script.
                                string script = "window.scrollTo(0,document.body.scrollHeight);";
                                JOperate.ExecScriptSafe(_wb, string.Empty, script);
                            }
                            //我们的授权处理页面
                            else if (wbInfo.Url.IndexOf("http://auth.example/Default.aspx", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // The query string has its leading '?' removed, is trimmed, has
                                // every "obi=" removed, and is then URL-decoded. For example,
                                // "?obi=ab%2Bc" becomes "ab+c".
                                txtToken.Text = wbInfo.Uri.Query;
                                txtToken.Text = System.Web.HttpUtility.UrlDecode(txtToken.Text.TrimStart(new char[] { '?' }).Trim().Replace("obi=", ""));
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region CheckTokenForm_Load : 界面加载事件

        private void CheckTokenForm_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }
        #endregion
    
        #region CheckTokenForm_FormClosing : 界面关闭事件

        private void CheckTokenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A successful OK sets AuthCode before calling Close, so only a close with no accepted
            // code shows this prompt.
            if (string.IsNullOrEmpty(this.AuthCode))
            {
                DialogResult res = MessageBox.Show("取消输入授权码后，将不能从淘宝网店【" + _shop.Name + "】中上传下载数据。您确定要取消输入授权码吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res != DialogResult.OK)
                {
                    // Any choice other than OK cancels the close, leaving the form open and the
                    // browser still attached.
                    e.Cancel = true;
                    return;
                }
            }

            try
            {
                // Setting Parent to null takes the browser out of this form's controls, so it is
                // not disposed along with the form. Any exception from this step or from
                // unsubscribing is swallowed.
                _wb.Parent = null;
                _wb.MyDocumentComplete -= new MyDocumentCompleteHandler(_wb_MyDocumentComplete);
            }
            catch { }

            splitContainer1.Panel1.Controls.Clear();
        }
        #endregion

        #region btnOk_Click : 确定授权

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The code is trimmed first; an empty result keeps the form open and returns focus to
            // the text box.
            string token = txtToken.Text.Trim();
            if (string.IsNullOrEmpty(token))
            {
                MessageBox.Show("请输入授权码");
                txtToken.Focus();
                return;
            }

            if (token.StartsWith("ABBACCADD"))
            {
                // A code that starts with the fixed prefix has the prefix cut off and the rest
                // decoded with Base16.FromBase16. The decoded text is written back to the text
                // box.
                token = token.Substring("ABBACCADD".Length);
                token = Base16.FromBase16(token);
                txtToken.Text = token;
            }

            // Validation is tied to this shop's Sysid and Username, so a valid code taken from a
            // different account is rejected.
            if (IsValid(_shop.Sysid, token))
            {
                this.AuthCode = token;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // A failed check leaves AuthCode empty, so closing the form afterwards still
                // triggers the confirmation prompt.
                MessageBox.Show("授权码不正确，请重新输入" + Environment.NewLine + "(如确认授权码已正确输入，但仍然提示本错误，请检查登录的淘宝帐号与当前需要授权的网店是否匹配)");
                txtToken.Focus();
                return;
            }
        }
        #endregion

        #region btnCancel_Click : 取消输入授权码

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region IsValid ：校验授权码是否  有效

        /// <summary>
        /// 校验授权码是否  有效
        /// </summary>
        /// <param name="authCode"></param>
        /// <returns></returns>
        private bool IsValid(int sysId, string authCode)
        {
            try
            {
                string encryptCustomerId = string.Empty;
                string encryptWindvaneId = string.Empty;
                string encryptWindvaneSign = string.Empty;
                string encrypt1 = string.Empty;
                string encrypt2 = string.Empty;
                long id = 0;
                // The code is split into its encrypted parts. Only encryptCustomerId is passed on,
                // and id is reassigned by the IsValid call's out parameter.
                TopContexGetter.GetParameters(authCode, out encryptCustomerId, out encryptWindvaneId,
                                out encryptWindvaneSign, out encrypt1, out encrypt2, out id);


                bool isTmall = false;
                int level = 0;
                // UserId, IsTMall and Level change only when the check succeeds. Any exception is
                // logged and reported as false, so a code that cannot be parsed looks the same as
                // a wrong one.
                if (TopContexGetter.IsValid(sysId, encryptCustomerId, _shop.Username, out id, out isTmall, out level))
                {
                    this.UserId = id;
                    this.IsTMall = isTmall;
                    this.Level = level;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return false;
        }
        #endregion

        private void btnManualGetToken_Click(object sender, EventArgs e)
        {
            // The start URL comes from the first top-level step configured for the TmcStartupApp
            // content type. When no step exists, the container address is used instead.
            GatherEngine gEngine = new GatherEngine(BaseOperaterFactory.GatherFactory.GetBaseOperater(1));
            DataOpeType DataOpeType = DataOpeTypeGetter.GetFirstDataOpeType(ContentTypeEnum.TmcStartupApp, OpeTypeEnum.TaobaoTmcStartRicp);
            System.Collections.Generic.IList<Renrafen.ToolBox.Engine.BaseStep> steps = gEngine.GetStepOfTopLevel(ContentTypeEnum.TmcStartupApp, DataOpeType);
            string url = null;
            if (steps.Count > 0)
            {
                url = steps[0].Url;
            }
            else
            {
                url = "http://container.api.taobao.com/container";
            }
            // The URL's appkey parameter is taken off and then added back with this shop's key
            // before the page opens in the default browser, outside this dialog.
            url = UrlUtil.RemoveParmFromUrl(url, "appkey");
            url = UrlUtil.AddParmToUrl(url, "appkey", TaobaoAppInfo.GetTBAppKey(_shop));
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lnkManualGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.example/Help.aspx?id=2449";

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            string text = null;
            try
            {
                // Clipboard access errors are ignored, so they produce the same empty-clipboard
                // message as an empty clipboard.
                text = Clipboard.GetText();
            }
            catch { }

            if (!string.IsNullOrEmpty(text))
            {
                this.txtToken.Text = text;
            }
            else
            {
                MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码后，再单击本按钮");
            }
        }

        private void lkLoginSub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://help.example/help.aspx?id=3274";

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
