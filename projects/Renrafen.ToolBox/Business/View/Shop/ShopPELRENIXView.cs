/*
 * Runs a fixed-size modal dialog that collects a shop name, an authorization ID and secret, and a
 * sample-platform account and password, then passes them to a presenter. Callers open it through
 * ShowViewForAddShop or ShowViewForEditShop, which block on ShowDialog and return true only when
 * DialogResult ends as OK. On save, the trimmed fields are checked, copied into the view entity
 * and handed to the presenter's OnSave. The presenter answers through OnSaveSuc or OnSaveFail, and
 * the other buttons open web pages in the default browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopPELRENIXView : XtraForm, IShopPELRENIXView
    {
        /// <summary>
        /// Backing field for ViewEntity. When it is null, the next read creates a fresh entity, so
        /// add mode saves a new object while edit mode writes into the caller's instance.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        
        public ShopPELRENIXView()
        {
            InitializeComponent();
            this.Icon = ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        #region IShopPELRENIXView 成员

        /// <summary>
        /// The presenter calls this after a successful save. Setting OK before closing is what
        /// makes the ShowView methods return true.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// A null argument returns quietly, with no error shown.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            ErrInfoShow.ShowError(this.ViewEntity);
        }

        #endregion


        #region IView 成员


        /// <summary>
        /// Clears every input and sets the entity to null, so text or an entity left over from an
        /// earlier use of this form cannot leak into a new shop.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtShopName.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";
            this.txtUCode.Text = "";
            this.txtSecret.Text = "";
            this.ViewEntity = null;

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
        /// viewEntity must not be null, because its fields are read straight away. Saving copies
        /// the edits back into this same instance.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtShopName.Text = viewEntity.ShopName;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;
            this.txtUCode.Text = viewEntity.AppKey;
            this.txtSecret.Text = viewEntity.AppSecret;
         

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


        public IShopPELRENIXPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// A read with no entity set creates and stores a new ShopViewEntity. Assigning null only
        /// clears the field, and the next read then builds a new one.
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
            
        }
        #endregion


        #region 控件事件

        /// <summary>
        /// Each link handler only opens a fixed page in the default browser and leaves the form's
        /// state untouched.
        /// </summary>
        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor-portal.example/Reg.aspx";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor-portal.example/RegPsw.aspx";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        private void btnGetUCodeSecret_Click(object sender, EventArgs e)
        {
            string url = "http://portal.shzyfl.cn/open/thirdPartySystemListShow.do";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Closing a modal form without setting a result leaves it at Cancel, so the ShowView
        /// methods return false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The form stays open after this handler. It closes only if the presenter later calls
        /// OnSaveSuc.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            string shopName = this.txtShopName.Text.Trim();
            string ucode = this.txtUCode.Text.Trim();
            string secret = this.txtSecret.Text.Trim();
            string renrafenUserName = this.txt_renrafenUserName.Text.Trim();
            string renrafenPwd = this.txt_renrafenPwd.Text.Trim();

            // Checks run in field order, and only the first empty field is reported. For example,
            // a shop name of "  " trims to "" and stops here, even if the later fields are also
            // blank.
            if (string.IsNullOrEmpty(shopName))
            {
                XtraMessageBox.Show("请输入网店帐号");
                return;
            }
            if (string.IsNullOrEmpty(ucode))
            {
                XtraMessageBox.Show("请输入授权ID");
                return;
            }
            if (string.IsNullOrEmpty(secret))
            {
                XtraMessageBox.Show("请输入授权秘钥");
                return;
            }
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                XtraMessageBox.Show("请输入示例平台帐号");
                return;
            }
            if (string.IsNullOrEmpty(renrafenPwd))
            {
                XtraMessageBox.Show("请输入示例平台密码");
                return;
            }
         
            // Acount and ShopName both receive the same shop-name text.
            this.ViewEntity.Acount = shopName;
            this.ViewEntity.ShopName = shopName;
            this.ViewEntity.AppKey = ucode;
            this.ViewEntity.AppSecret = secret;
            this.ViewEntity.SsUserName = renrafenUserName;
            this.ViewEntity.SsPwd = renrafenPwd;

            ((IShopPresenter)this.Presenter).OnSave(this.ViewEntity);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.vendor-portal.example/help/4068.html";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor-portal.example/services/Service.aspx?id=44";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }


        #endregion

   
    }
}
