/*
 * Collects a supplier account, shop name and pasted authorization code, and turns them into a
 * ShopViewEntity that btnSave_Click hands to Presenter.OnSave. The presenter answers through
 * OnSaveFail or OnSaveSuc. ShowViewForAddShop and ShowViewForEditShop reset or fill the controls,
 * replace the cached entity and show the form modally; they return true only after OnSaveSuc has
 * set DialogResult.OK. GetShopViewEntity strips an encoded prefix, pulls top_session and
 * top_parameters out of pasted query text, and decodes the parameters into expiry times and a user
 * id. chkUseZGDD picks one of two app keys, both for the authorization link and for the saved
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 天猫供销平台供应商账号配置
    /// </summary>
    internal partial class ShopSupplierView : DevExpress.XtraEditors.XtraForm,
        IShopSupplierView
    {
        /// <summary>
        /// Backing field for ViewEntity; null means the next read creates and registers a fresh
        /// entity.
        /// </summary>
        private ShopViewEntity _viewEntity = null;
        /// <summary>
        /// Appended unescaped as the redirectURL of the logout link in btnOrder_Click.
        /// </summary>
        string _orderUrl = "https://fuwu.taobao.com/ser/detail.htm?service_code=YOUR_SERVICE_CODE";
        public ShopSupplierView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region 内部控件绑定和取值设置方法
        
        /// <summary>
        /// 为控件注册实体属性
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            // A null entity is left unregistered; ShowViewForAddShop relies on this and lets the
            // getter build a new one later.
            if (viewEntity == null)
            {
                return;
            }
            // Property names are plain strings, so renaming a ShopViewEntity property means
            // changing them here too.
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }
        /// <summary>
        /// Both the lazy getter and the setter register the controls, so any entity held here is
        /// bound to the three inputs.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    //为控件注册实体属性
                    RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                //为控件注册实体属性
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        #endregion


        /// <summary>
        /// Keeps the shop name following the account while it still looks derived from it. Example:
        /// the account was "ab" and the shop name "供应商_ab"; typing "c" makes the account "abc". The
        /// stripped name "ab" is a prefix of "abc" and one character shorter, so the shop name
        /// becomes "供应商_abc". Deleting a character matches the second branch instead. An empty or
        /// unrelated shop name is left untouched.
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string acount = txtAcount.Text.Trim();
            string shopName = txtShopName.Text.Trim();

            //网店名称默认设置为：供应商_帐号名;如果网店名找到供应商_时，只取后部分比较
            string prefixChar = "供应商_";
            // The prefix is matched case-insensitively and only at position 0.
            if (shopName.Length >= prefixChar.Length
                && shopName.IndexOf(prefixChar, StringComparison.OrdinalIgnoreCase) == 0)
            {
                shopName = shopName.Substring(prefixChar.Length);
            }

            // _供应商xxx比较时，不认为有上下级关系,所以不会变动修改
            if (shopName.Length > 0 &&
                (
                (acount.IndexOf(shopName, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length + 1 == acount.Length)
                ||
                (shopName.IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length == acount.Length + 1)
                )
                )
            {
                txtShopName.Text = prefixChar + acount;
            }

        }
        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Routes through the logout page so the order page opens after a fresh login.
            string url = "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL=" + _orderUrl;

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
             
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            string url = "http://container.api.taobao.com/container?appkey=";
            #region 获得应用SDK信息
            string appkey = string.Empty;
            if (chkUseZGDD.Checked)
            {
                appkey = TaobaoAppInfo.TbAppKey;
            }
            else
            {
                appkey = TaobaoAppInfo.TbOldAppKey;
            }

            // The selected key replaces the empty appkey value in the base URL.
            url = UrlUtil.RemoveParmFromUrl(url, "appkey");
            url = UrlUtil.AddParmToUrl(url, "appkey", appkey);

            // As in btnOrder_Click, the container URL is opened through the logout redirect.
            url = "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL=" + url;
            UrlUtil.OpenUrlUseDefaultBrowser(url);

            #endregion
        }
        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "ManualGetTaoBaoAuthCode");
            // An empty configured value falls back to the built-in help page.
            if (string.IsNullOrEmpty(url))
            {
                url = "http://www.jalrero.example/Help.aspx?id=1718";
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Cleared first, so a failed paste leaves the field empty rather than stale.
            txtAuthCode.Text = "";

            string text = null;

            // Clipboard exceptions are swallowed and handled like an empty clipboard.
            try
            {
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
            ShopViewEntity shopViewEntity;
            try
            {
                // Convert.FromBase64String in DecodeTopParams throws FormatException on malformed
                // parameters; other exceptions are not caught here.
                shopViewEntity = GetShopViewEntity();
            }
            catch (FormatException)
            {
                MessageBox.Show("授权码格式不正确，请重新复制完整的授权码。");
                return;
            }

            // Presenter must be set before saving; it replies through OnSaveFail or OnSaveSuc.
            Presenter.OnSave(shopViewEntity);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

      


        #region 私有帮助方法
        /// <summary>
        /// 得到视图实体
        /// </summary>
        private ShopViewEntity GetShopViewEntity()
        {
            #region 从网页中复制出授权码部分
            string authCode = txtAuthCode.Text.Trim();

            #region 如果密钥粘来中以ABBACCADD开始，说明是易掌柜抓取的，需要解码；我们提供的SDK赛选工具中也会自动加密
            // A code starting with this prefix has the prefix removed and the rest decoded with
            // Base16.FromBase16.
            if (authCode.StartsWith("ABBACCADD"))
            {
                authCode = authCode.Substring("ABBACCADD".Length);
                authCode = Base16.FromBase16(authCode);

                //重新设置到用户界面，实际的授权码为：加密前的密钥
                txtAuthCode.Text = authCode;
            }
            #endregion

            #region  1.直接从网页中粘贴的SDK获取工具中的数据
            // "top_session=" is 12 characters, so pos + 12 is the start of its value. Example:
            // "a=1&top_session=XYZ&b=2" yields "XYZ". HasExpiryInfo is true only for this
            // query-text form.
            if (authCode.IndexOf("top_session=") >= 0)
            {
                int pos = authCode.IndexOf("top_session=");
                authCode = authCode.Substring(pos + 12);

                pos = authCode.IndexOf("&");
                if (pos >= 0)
                {
                    authCode = authCode.Substring(0, pos);
                }

                ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                ViewEntity.HasExpiryInfo = false;
            }
            #endregion
            #endregion
 
            #region 解析其他数据
            string refreshToken = string.Empty;
            string visitor_nick = string.Empty;
            string w2_expires_in = string.Empty;
            string r2_expires_in = string.Empty;
            string visitor_id = string.Empty;

            // Read back from the control so that a decoded prefix code is searched as well; this
            // is the whole pasted text, not the extracted session.
            string text = txtAuthCode.Text.Trim(); 
            string topParams = string.Empty;
            #endregion

            #region  2.从供销平台自动获取的网页解析得到的数据;自动跳转到配置界面，_parameters中的一些数据
            // "top_parameters=" is 15 characters; its value runs to the next '&' or to the end.
            if (!string.IsNullOrEmpty(authCode) && text.IndexOf("top_parameters=") >= 0)
            {

                int pos = text.IndexOf("top_parameters=");
                topParams = text.Substring(pos + 15);

                pos = topParams.IndexOf("&");
                if (pos >= 0)
                {
                    topParams = topParams.Substring(0, pos);
                }

                IDictionary<string, string> dic = DecodeTopParams(topParams);

                // A key missing from the decoded parameters leaves its value empty.
                refreshToken = dic.ContainsKey("refresh_token") ? dic["refresh_token"].ToString() : string.Empty;
                visitor_nick = dic.ContainsKey("visitor_nick") ? dic["visitor_nick"].ToString() : string.Empty;
                w2_expires_in = dic.ContainsKey("w2_expires_in") ? dic["w2_expires_in"].ToString() : string.Empty;
                r2_expires_in = dic.ContainsKey("r2_expires_in") ? dic["r2_expires_in"].ToString() : string.Empty;
                visitor_id = dic.ContainsKey("visitor_id") ? dic["visitor_id"].ToString() : string.Empty;
            }
            #endregion



            #region 视图实体设置值
            this.ViewEntity.ShopName = txtShopName.Text.Trim();
            this.ViewEntity.Acount = txtAcount.Text.Trim();
            this.ViewEntity.AuthCode = authCode;
            // Absent parameters leave visitor_id empty before conversion.
            this.ViewEntity.UserId = DataConvert.ToLong(visitor_id);
           

            // Expiry values are seconds from now, e.g. "3600" gives one hour after saving. When
            // absent, the entity keeps any earlier expiry, which matters in edit mode.
            if (!string.IsNullOrEmpty(w2_expires_in))
            {
                this.ViewEntity.W2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(w2_expires_in));
            }
            if (!string.IsNullOrEmpty(r2_expires_in))
            {
                this.ViewEntity.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(r2_expires_in));
            }

            #region 设置SDK
            this.ViewEntity.SysId = 11;

            if (chkUseZGDD.Checked)
            {
                this.ViewEntity.AppKey = TaobaoAppInfo.TbAppKey;
            }
            else
            {
                this.ViewEntity.AppKey = TaobaoAppInfo.TbOldAppKey;
            }
            
            // The same secret is used whichever app key is selected.
            this.ViewEntity.AppSecret = TaobaoAppInfo.TbAppSecret;
            #endregion
            #endregion

            // Returns the cached entity itself, so in edit mode the object passed to
            // ShowViewForEditShop is the one modified.
            return this.ViewEntity;
        } 
        #endregion 
        #region IShopSupplierView 成员

        public Business.IPresenter.Shop.IShopSupplierPresenter Presenter { get; set; }
        /// <summary>
        /// 当保存失败时：出错信息，绑定到的每个控件中
        /// </summary>
        public void OnSaveFail(ViewEntity.ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
           
            // Errors are shown for the form's cached entity; the argument only gates the null
            // check.
            ErrInfoShow.ShowError(ViewEntity);
        }
        /// <summary>
        /// 当保存成功时：执行那些操作
        /// </summary>
        public void OnSaveSuc()
        {
            // This DialogResult is what makes ShowViewForAddShop and ShowViewForEditShop return
            // true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 对话框形式添加时：得到用户声明数据
        /// </summary>
        public bool ShowViewForAddShop()
        {
            chkUseZGDD.Checked = true;

            txtAcount.Enabled = true;
            txtAcount.Text = "";
             
            txtAuthCode.Text = "";

            txtShopName.Text = "";

            // Nulling the entity makes the next GetShopViewEntity start from a new, freshly
            // registered one.
            this.ViewEntity = null;


            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 对话框形式编辑时：得到用户声明数据
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            chkUseZGDD.Checked = true;

            // The account cannot be changed while editing; viewEntity is dereferenced, so it must
            // not be null.
            txtAcount.Enabled = false;
            txtAcount.Text = viewEntity.Acount;

            txtAuthCode.Text = viewEntity.AuthCode;

            txtShopName.Text = viewEntity.ShopName;

            this.ViewEntity = viewEntity;


            this.ShowDialog();

            if (this.DialogResult == DialogResult.OK)
            {
                return true;
            }
            return false;
        }


        public IDictionary<string, string> DecodeTopParams(string topParams)
        {
            // Parameters are decoded as GBK text by default.
            return DecodeTopParams(topParams, Encoding.GetEncoding("GBK"));
        }

        public IDictionary<string, string> DecodeTopParams(string topParams, Encoding encoding)
        {
            // Empty input returns null rather than an empty dictionary.
            if (string.IsNullOrEmpty(topParams))
            {
                return null;
            }

            // The value is URL-unescaped first, then Base64-decoded, then read as text in the
            // given encoding.
            byte[] byteArray = Convert.FromBase64String(Uri.UnescapeDataString(topParams));

            string query = encoding.GetString(byteArray);

            return SplitUrlQuery(query);
        }

        #endregion

        #region 内部私有函数


        /// <summary>
        /// Splits on '&amp;', then each part on its first '=' only, so "a=1&amp;b=x=y&amp;c" gives
        /// {a:1, b:"x=y"}; parts without '=' are dropped. A repeated key makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private IDictionary<string, string> SplitUrlQuery(string query)
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            string[] arr = query.Split('&');
            if (arr != null && arr.Length > 0)
            {
                foreach (string str in arr)
                {
                    string[] parm = str.Split(new char[] { '=' }, 2);
                    if (parm != null && parm.Length == 2)
                    {
                        dic.Add(parm[0], parm[1]);
                    }
                }
            }
            return dic;
        }
        #endregion
    }
}
