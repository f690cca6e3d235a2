/*
 * A modal dialog for adding or editing one shop's settings: a shop ID, a shop name and the account
 * name and password for the portal. ShowViewForAddShop or ShowViewForEditShop fills the inputs and
 * blocks in ShowDialog. Save validates the inputs into the ShopViewEntity held by the ViewEntity
 * property and hands it to the presenter. The presenter reports back through OnSaveSuc, which
 * closes with OK so the Show method returns true, or through OnSaveFail, which shows the entity's
 * error. The remaining handlers open web pages in the default browser or copy the authorization
 * link, and helpers decode an AES-encrypted authorization code into a shop ID.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Text;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopGALLATORView : XtraForm, IShopGALLATORView, IViewBase
    {
        #region 变量
        /// <summary>
        /// Backing field for ViewEntity. Null means a fresh entity is created the next time
        /// ViewEntity is read.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        private bool NewGetToken = false;
        private bool IsToken = false;
        private bool GetNewAuthCode = false;
        private string PoiId = string.Empty;
        #endregion

        #region 构造函数
        public ShopGALLATORView()
        {
            InitializeComponent();
            // The shared toolbox icon is set after InitializeComponent, so it replaces any icon
            // the designer assigned.
            this.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion

        #region IShopView 成员
        public void OnSaveSuc()
        {
            // Setting DialogResult before Close makes the pending ShowDialog in ShowViewForAddShop
            // or ShowViewForEditShop return true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            object oValue = null;
            string error = viewEntity.GetError(out oValue);

            // The error is read and cleared before the browser check, so a later save attempt does
            // not show the same message again.
            XtraMessageBox.Show(error);
            viewEntity.ClearError();

            // Any error text containing "错误" also opens the page from GetRedirectUrl in the
            // browser.
            if (error.IndexOf("错误") >= 0)
            {
                string url = GetRedirectUrl();
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        #endregion

        #region 公共方法
        public bool ShowViewForAddShop()
        {
            // Everything is reset because the same form instance may be shown again after an
            // earlier edit.
            PoiId = string.Empty;
            GetNewAuthCode = false;
            IsToken = false;
            txtAcount.Text = "";
            txtShopName.Text = "";
            txt_renrafenUserName.Text = "";
            txt_renrafenPwd.Text = "";
            // Assigning null makes the next read of ViewEntity create and bind a new entity, so an
            // add never overwrites the entity from an earlier edit.
            ViewEntity = null;
            ShowDialog();

            // The result is OK only if OnSaveSuc ran. Cancel or the window's close box leaves a
            // non-OK result, and the method returns false.
            if (this.DialogResult == DialogResult.OK)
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
            IsToken = false;
            NewGetToken = true;
            Turn = false;
            // The caller's entity is both the source of the inputs and the object that Save later
            // updates in place.
            txtAcount.Text = viewEntity.Acount;
            txtShopName.Text = viewEntity.ShopName;
            txt_renrafenUserName.Text = viewEntity.SsUserName;
            txt_renrafenPwd.Text = viewEntity.SsPwd;
            ViewEntity = viewEntity;
            ShowDialog();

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

        #region 属性
        /// <summary>
        /// The entity is created lazily on first read. Both the getter and the setter bind its
        /// ShopName to txtShopName through RegisterCtlToShopViewEntity.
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

        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            // Only ShopName is bound to a control. The other fields are copied by hand in
            // SaveShopViewEntity.
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
        }

        public IShopGALLATORPresenter Presenter { get; set; }

        public bool Turn { get; set; }
        #endregion

        #region 事件处理

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // On a validation or permission error the message is shown and the presenter is not
            // called.
            string error;
            ShopViewEntity viewEntity = SaveShopViewEntity(out error);
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error);
                return;
            }

            ((IShopPresenter)this.Presenter).OnSave(viewEntity);
        }

        /// <summary>
        /// The checks run in order: shop ID, shop name, account, password. Only the first missing
        /// one is reported. The entity is returned even when error is set.
        /// </summary>
        private ShopViewEntity SaveShopViewEntity(out string error)
        {
            error = "";
            ShopViewEntity viewEntity = ViewEntity;

            string shopName = txtShopName.Text.Trim();
            string renrafenName = txt_renrafenUserName.Text.Trim();
            string renrafenPwd = txt_renrafenPwd.Text.Trim();
            string shopid = txtAcount.Text.Trim();
            // All inputs are trimmed first, so a value made only of spaces counts as missing.
            if (string.IsNullOrEmpty(shopid))
            {
                error = "请输入店铺ID";
            }
            else if (String.IsNullOrEmpty(shopName))
            {
                error = "请输入店铺名称!";
                return viewEntity;
            }
            else if (String.IsNullOrEmpty(renrafenName))
            {
                error = "请输入示例账号!";
                return viewEntity;
            }
            else if (String.IsNullOrEmpty(renrafenPwd))
            {
                error = "请输入示例密码!";
                return viewEntity;
            }
            else
            {
                // The fields are copied into the entity before the permission check. If IsAuto
                // returns false, the entity still holds the new values while the error is
                // returned.
                viewEntity.Acount = shopid;
                viewEntity.ShopName = shopName;
                viewEntity.SsUserName = renrafenName;
                viewEntity.SsPwd = renrafenPwd;
                var check = this.Presenter.IsAuto(shopid);
                if (!check)
                {
                    error = "没有权限!请先到后台进行门店绑定授权操作!";
                    return viewEntity;
                }
            }

            return viewEntity;
        }


        #endregion

        #region 帮助方法


        /// <summary>
        /// Turns a pasted authorization code into the shop ID and writes it to shop.Acount. It
        /// returns false and shows a message when the code is empty or cannot be decrypted.
        /// </summary>
        private bool GetShopID(ref ShopViewEntity shop, string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                XtraMessageBox.Show("授权验证码为空");
                return false;
            }

            string APP_SECRET = Renrafen.ToolBox.Business.Service.Cache.GALLATORInfo.AppAutoSecret;
            // The first 16 characters of the cached secret serve as both the key and the IV. A
            // leading "mt_code=" prefix is removed before decoding.
            string json = AESDecrypt(code.Trim().Replace("mt_code=", ""), APP_SECRET.Substring(0, 16), APP_SECRET.Substring(0, 16));
            if (string.IsNullOrEmpty(json))
            {
                XtraMessageBox.Show("授权失败！");
                return false;
            }
            // The ID is the text between "poi_id=" and "&timestamp", so
            // "a=1&poi_id=123&timestamp=9" gives "123". If either marker is absent, Substring
            // throws here.
            var poi_id = json.Substring(json.IndexOf("poi_id=")).Substring(0, json.Substring(json.IndexOf("poi_id=")).IndexOf("&timestamp")).Replace("poi_id=", "");
            shop.Acount = poi_id;
            return true;

        }


        /// <summary>
        /// AES-128 in CBC mode with PKCS7 padding. The password's UTF-8 bytes fill a 16-byte key:
        /// longer input is cut to 16 bytes, and shorter input leaves zero bytes at the end. Any
        /// failure, including a bad Base64 string or an IV that is not 16 bytes, is caught and
        /// returns an empty string.
        /// </summary>
        public static string AESDecrypt(string text, string password, string iv)
        {
            try
            {
                var rDel = new System.Security.Cryptography.RijndaelManaged();
                rDel.Mode = System.Security.Cryptography.CipherMode.CBC;
                rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                rDel.KeySize = 128;
                rDel.BlockSize = 128;

                byte[] encryptedData = FromBase64StringURLSafe(text);
                byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(password);
                byte[] keyBytes = new byte[16];
                int len = pwdBytes.Length;
                if (len > keyBytes.Length)
                {
                    len = keyBytes.Length;
                }
                System.Array.Copy(pwdBytes, keyBytes, len);
                rDel.Key = keyBytes;
                byte[] ivBytes = System.Text.Encoding.UTF8.GetBytes(iv);
                rDel.IV = ivBytes;
                var cTransform = rDel.CreateDecryptor();
                byte[] decryptedData = cTransform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);

                return System.Text.Encoding.UTF8.GetString(decryptedData);
            }
            catch (Exception)
            {
                return "";
            }
        }


        /// <summary>
        /// Converts URL-safe Base64 to the standard alphabet ('-' becomes '+' and '_' becomes '/')
        /// and restores the missing '=' padding before decoding.
        /// </summary>
        public static byte[] FromBase64StringURLSafe(string javaURLSafeString)
        {
            javaURLSafeString = javaURLSafeString.Replace("-", "+").Replace("_", "/");
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(javaURLSafeString);
            // length*3 % 4 gives the pad count. A 10-character string gives 30 % 4 = 2 and gets
            // "==". An 11-character string gives 33 % 4 = 1 and gets "=". A length that is a
            // multiple of 4 gets no padding.
            int mod4 = bytes.Length * 3 % 4;
            if (mod4 != 0)
            {
                javaURLSafeString = javaURLSafeString.PadRight(javaURLSafeString.Length + mod4, '=');
            }
            return Convert.FromBase64String(javaURLSafeString);
        }




        /// <summary>
        /// Returns the value after the first case-insensitive match of "name=", up to the next
        /// '&amp;' or the end of the string. For example, "a=1&amp;ID=5&amp;b=2" with "id" gives
        /// "5". If the name is not found, it returns an empty string.
        /// </summary>
        private string GetUrlParameter(string url, string ParameterName)
        {
            string result = "";
            int fromIndex = url.IndexOf(ParameterName + "=", StringComparison.OrdinalIgnoreCase);
            if (fromIndex >= 0)
            {
                url = url.Substring(fromIndex + ParameterName.Length + 1);
                int endIndex = url.IndexOf("&");
                if (endIndex > 0)
                {
                    url = url.Substring(0, endIndex);
                }

                result = url;
            }

            return result;
        }


        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes the Show methods return false.
            this.Close();
        }



        private void btn_regist_Click(object sender, EventArgs e)
        {

        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {

        }

        public string GetRedirectUrl()
        {
            string url = "";
            return url;
        }

        /// <summary>
        /// 获取appkey的帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkGetAppKeyHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void lnkGetAppSecretHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void OpenBrowser()
        {

        }


        private bool SetToken(ShopViewEntity shop, string result)
        {

            return false;
        }

        private void btn_regist_Click_1(object sender, EventArgs e)
        {
            string url = "http://www.portal.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click_1(object sender, EventArgs e)
        {
            string url = "http://www.portal.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getshopmsg_Click(object sender, EventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser("https://mtm.meituan.com/shop/profile");
        }

        private void lnkGetShopMsgHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.portal.example/services/Service.aspx?id=144");
        }

        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(@"https://open-shangou.meituan.com/devCenter/merchant/login?code=YOUR_BIND_CODE&bind_type=1&app_name=YOUR_APP_NAME");

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the same authorization link that btnGetAuthCode opens, so it can be pasted
            // into another browser.
            Clipboard.SetDataObject(@"https://open-shangou.meituan.com/devCenter/merchant/login?code=YOUR_BIND_CODE&bind_type=1&app_name=YOUR_APP_NAME");
            XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.portal.example/help/5540.html");
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {

        }
    }
}
