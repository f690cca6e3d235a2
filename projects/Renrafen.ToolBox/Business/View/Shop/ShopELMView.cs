/*
 * Modal dialog for adding or editing one shop's configuration: a shop ID, a shop name and an
 * account user name and password. ShowViewForAddShop clears the inputs and ViewEntity, while
 * ShowViewForEditShop fills them from a given entity; both block in ShowDialog and return true
 * only when the dialog closes with DialogResult.OK. Saving validates the trimmed inputs into the
 * shared ViewEntity, asks the Presenter's IsAuto about the shop ID, then passes the entity to
 * Presenter.OnSave. OnSaveSuc closes with OK, while OnSaveFail shows the entity's error and leaves
 * the dialog open. The remaining buttons and links open web pages or copy a link.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopELMView : DevExpress.XtraEditors.XtraForm, IShopELMView, IViewBase
    {
        public bool Turn
        {
            get;
            set;
        }

        public ShopELMView()
            : base()
        {
            InitializeComponent();
            // The form icon comes from the shared ToolServer value rather than from the designer
            // settings.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void OnSaveSuc()
        {
            // Setting DialogResult to OK is what makes the waiting ShowViewForAddShop or
            // ShowViewForEditShop return true.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            // A null entity is ignored, so no message is shown and the dialog stays open.
            if (viewEntity == null)
            {
                return;
            }

            object eleName = null;
            // GetError also yields an element name through eleName, which this method does not
            // use; ClearError resets the entity's error right after it is shown, before the
            // keyword check below.
            string error = viewEntity.GetError(out eleName);
            DevExpress.XtraEditors.XtraMessageBox.Show(error);
            viewEntity.ClearError();

            // Only errors whose text contains the marker word lead on to the browser step.
            if (error.IndexOf("错误") >= 0)
            {
                string buyUrl = GetRedirectUrl();
                UrlUtil.OpenUrlUseDefaultBrowser(buyUrl);
            }
        }

        /// <summary>
        /// 展示界面，用于ADD动作
        /// </summary>
        /// <returns>dialogResult</returns>
        public bool ShowViewForAddShop()
        {
            // Add starts from cleared state and a null entity, so the first read of ViewEntity
            // builds a new one.
            this.PoiId = string.Empty;
            this.GetNewAuthCode = false;
            this.IsToken = false;
            txtAcount.Text = "";
            txtShopName.Text = "";
            txt_renrafenUserName.Text = "";
            txt_renrafenPwd.Text = "";
            this.ViewEntity = null;
            // ShowDialog blocks until the form closes; closing through btnCancel or the window's
            // close box leaves DialogResult as Cancel, so the method returns false.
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
        /// 展示界面，用于Edit动作
        /// </summary>
        /// <returns>dialogResult</returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.IsToken = false;
            this.NewGetToken = true;
            this.Turn = false;
            // The fields are read from viewEntity before it is stored, so the caller must pass a
            // non-null entity.
            txtAcount.Text = viewEntity.Acount;
            txtShopName.Text = viewEntity.ShopName;
            txt_renrafenUserName.Text = viewEntity.SsUserName;
            txt_renrafenPwd.Text = viewEntity.SsPwd;
            // Assigning through the property registers the ShopName control binding on the
            // supplied entity.
            this.ViewEntity = viewEntity;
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

        #region 属性区
        private ShopViewEntity _viewEntity = null;
        private ShopViewEntity ViewEntity
        {
            get
            {
                // Creates an empty entity on first read, for example after ShowViewForAddShop has
                // set it to null, and binds txtShopName to it.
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
                // A null value is stored but not registered; the getter then replaces it with a
                // new entity on the next read.
                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        /// <summary>
        /// 将控件与店铺viewEntity关联起来
        /// </summary>
        /// <param name="viewEntity">店铺实体</param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            // Only ShopName is bound by name to a control; the other three fields are copied by
            // hand in SaveShopViewEntity and ShowViewForEditShop.
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }
        #endregion

        #region IShopELMView 成员
        /// <summary>
        /// Must be set before Save is clicked, because btnSave_Click and SaveShopViewEntity
        /// dereference it directly.
        /// </summary>
        public IShopELMPresenter Presenter
        {
            get;
            set;
        }
        #endregion

        #region Event
        private void btnSave_Click(object sender, EventArgs e)
        {
            string error;
            ShopViewEntity shopVE = SaveShopViewEntity(out error);

            // Any non-empty message stops here, so OnSave only receives an entity that passed
            // every check, including IsAuto.
            if (!string.IsNullOrEmpty(error))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(error);
                return;
            }

            this.Presenter.OnSave(shopVE);
        }

        /// <summary>
        /// 保存ShopViewEntity
        /// </summary>
        /// <param name="error">error</param>
        /// <returns>ShopVE</returns>
        private ShopViewEntity SaveShopViewEntity(out string error)
        {
            error = "";
            // The shared ViewEntity is returned even on failure, so callers must test error rather
            // than the return value.
            ShopViewEntity shopVE = this.ViewEntity;

            // Inputs are trimmed, so whitespace-only text counts as empty: a shop ID of three
            // spaces becomes an empty string and fails the first check.
            string shopName = txtShopName.Text.Trim();
            string renrafenUserName = txt_renrafenUserName.Text.Trim();
            string renrafenPwd = txt_renrafenPwd.Text.Trim();

            string account = txtAcount.Text.Trim();

            // Checks run in form order and stop at the first missing field, so each click reports
            // one message.
            if (string.IsNullOrEmpty(account))
            {
                error = "请输入店铺ID";
                return shopVE;
            }

            if (string.IsNullOrEmpty(shopName))
            {
                error = "请输入店铺名称!";
                return shopVE;
            }

            if (string.IsNullOrEmpty(renrafenUserName))
            {
                error = "请输入云帆账号!";
                return shopVE;
            }

            if (string.IsNullOrEmpty(renrafenPwd))
            {
                error = "请输入云帆密码!";
                return shopVE;
            }

            // Fields are written only after all four are present but before the IsAuto check, so a
            // permission failure still leaves the new values in the entity.
            shopVE.Acount = account;
            shopVE.ShopName = shopName;
            shopVE.SsUserName = renrafenUserName;
            shopVE.SsPwd = renrafenPwd;

            // IsAuto is given the trimmed shop ID; a false result yields the permission message.
            if (!this.Presenter.IsAuto(account))
            {
                error = "没有权限!请先到后台进行门店绑定授权操作!";
                return shopVE;
            }

            return shopVE;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves the modal result as Cancel, so the Show
            // methods return false.
            this.Close();
        }

        /// <summary>
        /// 超出试用余额后重定向URL
        /// </summary>
        /// <returns>返回RedirectUrl</returns>
        public string GetRedirectUrl()
        {
            string url = "";
            return url;
        }
        #endregion

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = @"http://www.quarovo.com/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = @"http://www.quarovo.com/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #region 获取授权码
        //是否已经授权
        private bool GetNewAuthCode = false;

        private bool NewGetToken = false;

        //是否获取token成功
        private bool IsToken = false;

        private string PoiId = string.Empty;

        /// <summary>
        /// Opens the shop binding page in the default browser.
        /// </summary>
        private void btnGetAuthCode_Click(object sender, EventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser("https://nr.ele.me/eleme_nr_bfe_retail/api_bind_shop#/bindShop?source=YOUR_SOURCE_ID&fromSys=2");
        }
        #endregion

        #region 查看帮助
        private void lnkGetAuthCodeHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser("https://www.quarovo.com/help/5575.html");
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Copies the same binding address that btnGetAuthCode opens so it can be pasted into a
            // browser by hand, then confirms with a message box.
            Clipboard.SetDataObject("https://nr.ele.me/eleme_nr_bfe_retail/api_bind_shop#/bindShop?source=YOUR_SOURCE_ID&fromSys=2");
            DevExpress.XtraEditors.XtraMessageBox.Show("复制成功，请在浏览器中粘贴链接打开");
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Opens the service ordering page in the default browser.
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.quarovo.com/services/Service.aspx?id=148");
        }

    }
}
