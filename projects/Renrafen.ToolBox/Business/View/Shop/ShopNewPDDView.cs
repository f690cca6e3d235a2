/*
 * Collects a PDD shop's account, shop name and authorization code in a modal dialog, then turns
 * them into a ShopViewEntity that is handed to the presenter for saving. The host opens the dialog
 * through ShowViewForAddShop or ShowViewForEditShop, which reset or fill the fields and then block
 * on ShowDialog; the presenter reports back through OnSaveSuc or OnSaveFail. On save, the
 * auth-code box is read in one of several forms: a JSON record with the ADDACCABB prefix, base16
 * text with the ABBACCADD prefix, a callback URL containing code=, or a raw token. The code forms
 * are exchanged for tokens through the presenter. The ViewEntity property lazily creates the
 * entity and binds the text controls to it, so every step reads and writes the same instance.
 */
using System;
using Renrafen.ToolBox.Business.IView.Shop;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// Implements IShopNewPDDView, so the presenter drives it through the two Show methods and the
    /// save callbacks, and the form calls back into Presenter for token exchange and saving.
    /// </summary>
    class ShopNewPDDView : DevExpress.XtraEditors.XtraForm, IShopNewPDDView, Renrafen.ToolBox.Common.IViewBase
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        /// <summary>
        /// A multiline box masked with '*', so pasted codes and tokens are not shown on screen; all
        /// the parsing in btnSave_Click and BaseCheck works on its trimmed text.
        /// </summary>
        private System.Windows.Forms.TextBox txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
        #region 自定义控件
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;

        #endregion
        /// <summary>
        /// Backing field for the ViewEntity property; null means the next read creates and binds a
        /// fresh entity.
        /// </summary>
        private ShopViewEntity _viewEntity = null;//视图层ViewEntity
        private System.Windows.Forms.LinkLabel linkLabel1;
        /// <summary>
        /// Chooses how btnGetAuthCode_Click behaves: false (add mode) first asks the cache server
        /// for a stored code, true (edit mode) opens the authorization page directly.
        /// </summary>
        private bool GetNewAuthCode = false;
        private string _renrafenUsername = "";//用户名
        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblUcode;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public ShopNewPDDView()
        {
            // The designer must build the controls before the icon is set and before any Show
            // method touches them.
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        #region IShopNewPDDView 成员

        public void OnSaveSuc()
        {
            // Setting DialogResult before Close lets the pending ShowDialog in either Show method
            // return and report true to its caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null entity means there is nothing to report, so no message is shown and no
            // browser is opened.
            if (viewEntity == null)
            {
                return;
            }
            object errField = null;
            // Only the error returned by GetError is shown; the field reference is not used here.
            string errMsg = viewEntity.GetError(out errField);
            DevExpress.XtraEditors.XtraMessageBox.Show(errMsg);
            // Clears the error so a later save attempt on the same entity does not show it again.
            viewEntity.ClearError();

            // Unless the message contains the text 甩手, the failure is treated as needing a new
            // authorization, and the browser is sent to the authorization page.
            if (errMsg.IndexOf("甩手") < 0)
            {
                string url = GetRedirectUrl();
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public bool ShowViewForAddShop()
        {
            // Every field and flag is reset on each call because the same form instance may have
            // been used for an earlier add or edit.
            lblUcode.Visible = false;
            GetNewAuthCode = false;
            txtAcount.Enabled = true;
            _renrafenUsername = "";
            this.txtAcount.Text = "";
            this.txtShopName.Text = "";
            this.txtAuthCode.Text = "";
            // Assigning null makes the next ViewEntity read create a new, freshly bound entity, so
            // data from an earlier edit does not leak into the new shop.
            this.ViewEntity = null;
            lblAuthcodeInfo.Visible = false;
            // Blocks until the form closes; only OnSaveSuc sets DialogResult to OK, so Cancel or
            // the close box returns false.
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // Edit mode skips the cache-server lookup in btnGetAuthCode_Click.
            GetNewAuthCode = true;
            // A stored token (AppKey) locks the account box, so an authorized shop cannot be moved
            // to another account; without a token the account can still be corrected.
            if (!string.IsNullOrEmpty(viewEntity.AppKey))
            {
                txtAcount.Enabled = false;
            }
            else
            {
                txtAcount.Enabled = true;
            }
            // The access code shown is Remark when present, otherwise a non-zero UserId; when both
            // are empty, lblUcode keeps whatever visibility it already had.
            if(!string.IsNullOrEmpty(viewEntity.Remark))
            {
                this.lblUcode.Visible = true;
                this.lblUcode.Text = "接入码为:" + viewEntity.Remark;
            }
            else if (viewEntity.UserId != 0)
            {
                this.lblUcode.Visible = true;
                this.lblUcode.Text = "接入码为:" + viewEntity.UserId.ToString();
            }
            _renrafenUsername = "";
            // Without a token the account box is cleared even though the entity has an account, so
            // the user must type it again before saving.
            if (string.IsNullOrEmpty(viewEntity.AppKey))
            {
                this.txtAcount.Text = "";
            }
            else
            {
                this.txtAcount.Text = viewEntity.Acount;
            }
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtAuthCode.Text = viewEntity.AppKey;
            // Binding happens after the text boxes are filled, through the ViewEntity setter.
            this.ViewEntity = viewEntity;
            // The red expiry warning appears only when the shop has no token.
            if (string.IsNullOrEmpty(viewEntity.AppKey))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }
            // Returns true only when the presenter confirmed the save through OnSaveSuc.
            this.ShowDialog();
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
        /// Must be assigned before the user saves, because btnSave_Click and GetAcessToken call it
        /// without a null check.
        /// </summary>
        public IShopPDDPresenter Presenter { get; set; }

        #endregion
        /// <summary>
        /// 将对象注册到各控件
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // Null is tolerated because the setter may be given null by ShowViewForAddShop.
            if (viewEntity == null)
            {
                return;
            }
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
        }
        /// <summary>
        /// 视图层的数据实体
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Lazy creation guarantees that btnSave_Click never sees a null entity, even after
                // ShowViewForAddShop cleared it.
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                // The setter binds the new entity immediately, so controls and entity stay linked
                // whichever way the entity arrived.
                _viewEntity = value;
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// 购买
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "https://fuwu.pinduoduo.com/service-market/service-detail?detailId=143";
            // Only opens the service's order page in the default browser; no form state changes.
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
       /// <summary>
        /// 跳转地址
       /// </summary>
       /// <returns></returns>
        public string GetRedirectUrl() {
            //填写 redirect_uri
            string callbackUrl = "http://auth.vendor.example/pdd.aspx";

            //回调地址是否转码并没有要求
           string redirectUrl =  "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri="+ callbackUrl+ "&state=123";
           // The same address is opened after failed saves and failed code exchanges, and is
           // copied to the clipboard by the link handlers.
           return redirectUrl;
        }
        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetAuthCode_Click(object sender, EventArgs e) {

            // Built up front because two of the three branches below open it.
            string redirectUrl = GetRedirectUrl();
            // The account is required first because the cache lookup is keyed by it.
            if(string.IsNullOrEmpty(this.txtAcount.Text))
            {
                XtraMessageBox.Show("请先填写拼多多账号");
            } else if (GetNewAuthCode)
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
            }
            else
            {
                //设置了一个服务器来缓存授权验证码，这个地址用于从服务器中获取授权验证码
                string url = PddAppInfo.AuthCodeUrl + "?renrafenPassword=" + CommWebRequestInfo.GetSszgpassword() + "&method=SSGet&PddID=" + this.txtAcount.Text;
                // The reply is only recognized when it starts with the ADDACCABB marker; any other
                // reply, including an error text, falls through to opening the authorization page.
                string result = CommWebRequestInfo.DoGet(url);
                if (result.StartsWith("ADDACCABB"))
                {//存在，则直接将授权验证码放到文本框中
                    // The full prefixed reply is placed in the box so btnSave_Click takes its
                    // ADDACCABB branch; it is also copied to the clipboard.
                    this.txtAuthCode.Text = result;
                    System.Windows.Forms.Clipboard.SetDataObject(result);
                    XtraMessageBox.Show("自动获取成功！");
                }
                else
                {
                    //授权地址，电脑的默认浏览器中自动打开授权地址
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
                }
            }
        }
        /// <summary>
        /// 粘贴授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // The box is cleared before reading, so a failed paste leaves it empty rather than
            // holding stale text.
            this.txtAuthCode.Text = "";
            string pasteData = null;
            try
            {
                // Clipboard access can throw, for example when another process holds it; the
                // exception is swallowed and handled like an empty clipboard.
                pasteData = System.Windows.Forms.Clipboard.GetText();
            }
            catch
            {
            }
            // Empty or whitespace-free-empty clipboard text shows guidance instead of overwriting
            // with nothing.
            if (!string.IsNullOrEmpty(pasteData))
            {
                this.txtAuthCode.Text = pasteData;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e) {

            // These locals are filled by BaseCheck in the code path; uCode is set only from a
            // cached JSON record and is later used for the duplicate-shop check.
            string token = string.Empty;
            string userName = string.Empty;
            string userId = string.Empty;
            bool needOrder = false;
            DateTime validTime = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime refresh_validTime = DateTime.MinValue;
            string uCode = string.Empty;

            // An account is required before any parsing so every path can store it on the entity.
            if (this.txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入拼多多网店帐号");
                return;
            }
            // toSave selects the code-exchange path; the ADDACCABB branch clears it when the
            // cached record is complete.
            bool toSave = true;
            if (this.txtAuthCode.Text.Trim().StartsWith("ADDACCABB"))
            {
                toSave = false;

                // Removes every occurrence of the marker, not only the leading one, and parses the
                // remainder as JSON.
                string jsonStr = this.txtAuthCode.Text.Trim().Replace("ADDACCABB", "");
                var json = JsonConvert.DeserializeObject(jsonStr);
                JObject jData = (JObject)json;
                // Empty text after the marker deserializes to null and falls back to the
                // code-exchange path.
                if (jData != null)
                {
                    //新存入json{Access_token, Refresh_token, ExpireTime}
                    if (jData["Access_token"] != null && jData["ExpireTime"] != null && jData["Refresh_token"] != null)
                    {
                        this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
                        this.ViewEntity.Acount = this.txtAcount.Text.Trim();
                        this.ViewEntity.SysId = 20;
                        // The cached tokens are stored encrypted on the server (see the SSSet
                        // upload below), so they are decrypted before being placed on the entity.
                        this.ViewEntity.AppKey = RijndaelCrypt.DecryptTo(DataConvert.ToString(jData["Access_token"]));
                        this.ViewEntity.AppSecret = RijndaelCrypt.DecryptTo(DataConvert.ToString(jData["Refresh_token"]));
                        this.ViewEntity.R2_expires_in = DataConvert.ToDateTime( DataConvert.ToString(jData["ExpireTime"]));
                        //授权码验证 start
                        if (!string.IsNullOrEmpty(this.ViewEntity.Remark))
                        {
                            if (jData["Ucode"] != null)
                            {
                                //用户编号，作为验证用户接入码
                                uCode = DataConvert.ToString(jData["Ucode"]);
                                this.ViewEntity.UserId = DataConvert.ToLong(uCode);
                                // A Ucode that does not convert to a non-zero number is logged
                                // with the account but not rejected.
                                if (this.ViewEntity.UserId == 0) { 
                                    Log.WriteLog("userid=0 来自:"+ this.ViewEntity.Acount);
                                }
                                

                                // A record issued for another shop stops the save, so a cached
                                // token is never attached to the wrong shop.
                                if (this.ViewEntity.Remark != uCode)
                                {
                                    XtraMessageBox.Show("授权码与当前店铺不匹配，请重新获取店铺（接入码：" + uCode + "）的授权码");
                                    return;
                                }
                            }
                        }
                        //end
                    }
                    else
                    { toSave = true; }

                }
                else
                {
                    toSave = true;
                }
            }
            // Reached for non-cached input, and for cached records that were missing fields or did
            // not parse to an object.
            if (toSave == true)
            {
                // Strips the ABBACCADD marker and base16-decodes the rest in the box, so the
                // decoded text then goes through the same code= or raw-token handling.
                if (this.txtAuthCode.Text.Trim().StartsWith("ABBACCADD"))
                {//当从服务器获取验证码时，需要对这个字符串基于base16解码
                    this.txtAuthCode.Text = this.txtAuthCode.Text.Trim().Substring("ABBACCADD".Length);
                    this.txtAuthCode.Text = Base16.FromBase16(this.txtAuthCode.Text.Trim());
                    this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
                    this.ViewEntity.Acount = this.txtAcount.Text.Trim();
                    this.ViewEntity.SysId = (int)ShopSys.Sys_PDD;
                    this.ViewEntity.AppKey = token;
                    this.ViewEntity.AppSecret = refresh_token;
                    this.ViewEntity.R2_expires_in = validTime;
                }
                // Text containing code= is a callback URL pasted from the browser; only that form
                // yields a user name, refresh token and expiry times to check and store.
                bool isAutoInput = this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

                // BaseCheck shows its own messages, so a false result just ends the save.
                if (!BaseCheck(out token, out userName, out needOrder, out validTime, out refresh_token, out refresh_validTime, out userId))
                {
                    return;
                }
                //授权码验证 start
                if (!string.IsNullOrEmpty(this.ViewEntity.Remark))
                {
                    // An existing shop with a Remark only accepts a code whose exchanged user id
                    // equals it, as text.
                    if (this.ViewEntity.Remark != userId)
                    {
                        XtraMessageBox.Show("请登录接入码为：" + this.ViewEntity.Remark + "的店铺并获取授权码");
                        return;
                    }
                }
                //end
                this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
                this.ViewEntity.Acount = this.txtAcount.Text.Trim();
                this.ViewEntity.AppKey = token;
                this.ViewEntity.SysId = (int)Renrafen.ToolBox.ViewEntity.ShopSys.Sys_PDD;
                // For a raw pasted token, userId is still empty here, so UserId becomes whatever
                // DataConvert.ToLong gives for an empty string.
                this.ViewEntity.UserId = DataConvert.ToLong(userId);
                // For callback codes, the user name from the exchange must equal the shop name or
                // the account, ignoring case; for example userName "pdd123" passes when the
                // account is "PDD123".
                if ((isAutoInput) &&
                    (this.ViewEntity.ShopName.ToLower() != userName.ToLower() &&
                    this.ViewEntity.Acount.ToLower() != userName.ToLower()))
                {//自动授权，授权码中的账户与填写的账户不匹配
                    XtraMessageBox.Show("授权码账号（" + userName + "）与拼多多账号不匹配，请重新获取授权码");
                    return;
                }

                if (isAutoInput)
                {
                    // Only an exchanged code provides refresh token and expiry times, so
                    // HasExpiryInfo is true only here.
                    this.ViewEntity.AppSecret = refresh_token;
                    this.ViewEntity.R2_expires_in = validTime;
                    this.ViewEntity.W2_expires_in = refresh_validTime;
                    this.ViewEntity.UserId = DataConvert.ToLong(userId);
                    this.ViewEntity.HasExpiryInfo = true;

                    // Uploads the new tokens, encrypted, to the cache server under the account, so
                    // a later SSGet lookup in btnGetAuthCode_Click can return them as an ADDACCABB
                    // record.
                    string postUrl = PddAppInfo.AuthCodeUrl + "?renrafenPassword=" + CommWebRequestInfo.GetSszgpassword() + "&method=SSSet&PddID=" + this.ViewEntity.Acount + "&ExpireTime=" + this.ViewEntity.R2_expires_in.ToString() + "&Refresh_token=" + RijndaelCrypt.EncryptTo(this.ViewEntity.AppSecret) + "&Access_token=" + RijndaelCrypt.EncryptTo(this.ViewEntity.AppKey) + "&Ucode=" + userId;

                    string setResult = CommWebRequestInfo.DoGet(postUrl);
                    // A failed upload is only logged; the save still goes ahead.
                    if (setResult != "true")
                    {
                        Log.WriteLog("提交失败:PddID=" + this.ViewEntity.Acount);
                    }
                }
                else
                {
                    // Raw tokens carry no expiry data, so the entity is marked as lacking it.
                    this.ViewEntity.HasExpiryInfo = false;
                }
            }
            //授权码验证 start
            var viewEntity = this.ViewEntity;
            // Scans every PDD shop; a different shop whose Remark equals uCode blocks the save.
            // uCode is non-empty only after a cached record with Ucode, and a Remark is checked
            // for non-empty first, so other paths never match here.
            var shops = ToolServer.ShopData.GetShopsBySys(new int[] { (int)Renrafen.ToolBox.ViewEntity.ShopSys.Sys_PDD });
            foreach (var temp in shops)
            {
                if (!string.IsNullOrEmpty(temp.Remark))
                {
                    if (temp.Remark == uCode && temp.Id != viewEntity.ShopId)
                    {
                        XtraMessageBox.Show("当前店铺已用旧授权方式配置过，请对该店铺进行编辑，无需重新配置");
                        return;
                    }
                }
            }
            //end
            this.Presenter.OnSave(viewEntity);
        }
        /// <summary>
        /// 基础检查，param报错直接返回
        /// </summary>
        /// <param name="token"></param>
        /// <param name="userName"></param>
        /// <param name="needOrder"></param>
        /// <param name="expires_in"></param>
        /// <param name="refresh_token"></param>
        /// <param name="re_expires_in"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private bool BaseCheck(out string token,out string userName, out bool needOrder,out DateTime expires_in,out string refresh_token,out DateTime re_expires_in,out string userId) {
            // Despite its name, a true result means the checks passed and the save may continue.
            bool hasError = true;
            // All out values are set first so every early return leaves them defined.
            userId = string.Empty;
            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in =DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;
            string authCode = this.txtAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(authCode))
            {
                XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
                return false;
            }

            //得到code
            string authorization_code = string.Empty;
            // Text without code= is taken as a token the user pasted directly, with no exchange or
            // validation.
            if (authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {//用户自己将access_token放在框中
                token = authCode;
                return hasError;
            }
            else
            {
                int Idx = authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                // Takes the text after code= up to the next &. Example: "...?code=abc&state=123"
                // gives "abc&state=123", then "abc". An & at position 0 is not cut.
                authorization_code = authCode.Substring(Idx + 5);
                int Idx1 = authorization_code.IndexOf("&");
                if (Idx1 > 0)
                {
                    authorization_code = authorization_code.Substring(0, Idx1);
                }
                DateTime exp = DateTime.MinValue;
                string re = string.Empty;
                string aid = string.Empty;
                string accountStr = string.Empty;
                 // The state value is extracted the same way but is not passed on.
                 Idx = authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
                if (Idx >= 0) {
                    accountStr = authCode.Substring(Idx + 6);
                    Idx1 = accountStr.IndexOf("&");
                    if (Idx1 > 0)
                    {
                        accountStr = accountStr.Substring(0, Idx1);
                    }
                }
                string errMsg = string.Empty;
                GetAcessToken(authorization_code, out userName,out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in,out userId);
                // An empty token means the exchange failed; the box is cleared in each case so the
                // stale code is not reused.
                if (string.IsNullOrEmpty(token))
                {
                    if (needOrder)
                    {
                        this.txtAuthCode.Text = string.Empty;
                        XtraMessageBox.Show("授权码错误");
                        return false;
                    }
                    else
                    {
                        this.txtAuthCode.Text = string.Empty;
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            // A sub-account permission error opens the help page read from
                            // configuration instead of the authorization page.
                            if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("请联系主账号添加权限") >= 0)
                            {
                                XtraMessageBox.Show(errMsg + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                string helpUrl = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
                                return false;
                            }
                        }
                        // Any other failure is reported as an invalid or expired code and the
                        // authorization page is reopened so the user can get a new one.
                        XtraMessageBox.Show("授权码不正确或已过期！"+Environment.NewLine+"请重新获取授权码");
                        string redirectUrl = GetRedirectUrl();
                        UrlUtil.OpenUrlUseDefaultBrowser(redirectUrl);
                        return false;
                    }

                }

                 // Reached only with a non-empty token.
                 return hasError;
            }
        }
        /// <summary>
        /// 查看授权帐号
        /// </summary>
        /// <param name="code">授权验证码</param>
        /// <param name="userId">返回的用户编号（子系统时返回用户编号）</param>
        /// <param name="userName">返回的用户帐号</param>
        /// <param name="token">返回的token</param>
        /// <param name="expires_in">返回的有效期</param>
        /// <param name="refresh_token">返回的刷新用token</param>
        /// <param name="re_expires_in">返回的刷新用token的有效期</param>
        /// <param name="needOrder">返回的需要订购标识</param>
        private void GetAcessToken(string code, out string userName,out string token, out bool needOrder,out string errMsg,out DateTime expires_in,out string  refresh_token,out DateTime re_expires_in,out string userId) {
            // Outputs are cleared first so they are defined even if the presenter call throws.
            userId = string.Empty;
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in =  DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            try
            {
                string contentStr = string.Empty;
                // Up to three attempts, one second apart, stopping at the first call that returns
                // no error message; if all three fail, the last attempt's outputs remain.
                for (int i = 1; i <= 3; i++)
                {
                    this.Presenter.PddPopAuthTokenCreate(code, out userName, out token, out needOrder,out errMsg, out expires_in,out refresh_token,out re_expires_in,out userId);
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
            // A user id that does not convert to a non-zero number triggers a refresh using the
            // refresh token from the create step, up to three immediate attempts; the refresh
            // overwrites token, expiry, refresh token and user id.
            if (Renrafen.CommonUtil.DataConvert.ToLong(userId) == 0) {
                try
                {
                    string contentStr = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {
                        this.Presenter.pddPopAuthTokenRefresh(refresh_token, out token, out errMsg, out expires_in, out refresh_token, out userId);
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Refresh exceptions are logged rather than swallowed silently.
                    Log.WriteLog(ex);
                }
            }
        }
        

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes the Show methods return false.
            this.Close();
        }

        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the shop name following the account while the user types: it is overwritten
            // when empty or when the two differ by one character at the end, ignoring case.
            string acount = this.txtAcount.Text.Trim();
            if (this.txtShopName.Text.Trim().Length > 0)
            {
                // Example: shop name "pdd12" and account "pdd123" makes the first condition false,
                // so the name becomes "pdd123"; shop name "MyShop" with account "pdd1" fails both
                // conditions and is kept.
                if ((acount.IndexOf(this.txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) != 0 || this.txtShopName.Text.Trim().Length + 1 != acount.Length) && 
                        (this.txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) != 0 || this.txtShopName.Text.Trim().Length != acount.Length + 1))
                {
                    return;
                }
            }
            this.txtShopName.Text = acount;
        }

        /// <summary>
        /// 如何获取授权码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkGetAuthCodeHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help page for getting an authorization code.
            string url = "http://www.vendor.example/help/4129.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 注册帐号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_regist_Click(object sender, EventArgs e)
        {
            // Opens the registration page; no form state changes.
            string url = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 找回密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            // Opens the password recovery page.
            string url = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

       
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the service page in the default browser.
            string url = "http://www.vendor.example/services/Service.aspx?id=37";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private DateTime StampToDateTime(string timeStamp)
        {
            // The Unix epoch converted to local time is the base, so results are local times.
            DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros turns seconds into ticks (1 s = 10,000,000 ticks); for example
            // "1" becomes 10,000,000 ticks, one second after the epoch. Non-numeric input makes
            // long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return startTime.Add(toNow);
        }
        //获取授权码
        private void labelControl3_Click(object sender, EventArgs e)
        {
            //填写 redirect_uri
            string callbackUrl = "http://auth.vendor.example/pdd.aspx";
            // Builds the same address as GetRedirectUrl and copies it instead of opening it.
            string redirectUrl = "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri="+callbackUrl+"&state=123";
            System.Windows.Forms.Clipboard.SetDataObject(redirectUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }
        //复制链接
        private void linkLabel1_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string redirectUrl = "http://mms.pinduoduo.com/open.html?response_type=code&client_id=YOUR_PDD_CLIENT_ID&redirect_uri=http://auth.vendor.example/pdd.aspx&state=123";
            // SetDataObject without the copy flag keeps the URL on the clipboard only while the
            // application runs; the message tells the user to paste it into a browser.
            System.Windows.Forms.Clipboard.SetDataObject(redirectUrl);
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }


        #region UI自动生成代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the controls are disposed by the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must run in both the disposing and finalizing cases.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.lblUcode = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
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
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(88, 221);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(307, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(310, 116);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(284, 258);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(307, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(309, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(115, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "拼多多帐号(pdd开头)";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(196, 217);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(84, 91);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(215, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(310, 169);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(370, 257);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.lblUcode);
            this.groupBox1.Controls.Add(this.labelControl4);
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
            this.groupBox1.Size = new System.Drawing.Size(455, 249);
            this.groupBox1.TabIndex = 14;
            // 
            // lblUcode
            // 
            this.lblUcode.Location = new System.Drawing.Point(181, 70);
            this.lblUcode.Name = "lblUcode";
            this.lblUcode.Size = new System.Drawing.Size(34, 14);
            this.lblUcode.TabIndex = 92;
            this.lblUcode.Text = "ucode";
            this.lblUcode.Visible = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(31, 70);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(144, 14);
            this.labelControl4.TabIndex = 91;
            this.labelControl4.Text = "新注册用户可免费试用七天";
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(307, 195);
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
            this.renrafenLabel3.Location = new System.Drawing.Point(32, 94);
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
            this.pictureEdit1.Location = new System.Drawing.Point(0, 248);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(455, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(8, 18);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "拼多多账号*";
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
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(85, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(85, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(309, 46);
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
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(23, 261);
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
            this.linkLabel1.Location = new System.Drawing.Point(400, 195);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 16);
            this.linkLabel1.TabIndex = 93;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "复制链接";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // ShopNewPDDView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 288);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopNewPDDView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拼多多店铺配置";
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
    }
}
