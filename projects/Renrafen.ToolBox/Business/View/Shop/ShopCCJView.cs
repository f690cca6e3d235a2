/*
 * Collects a shop's name, an app key and secret, and an account name and password, then requires
 * each to be non-empty after trimming before copying them into a ShopViewEntity and passing it to
 * the Presenter's OnSave. The presenter answers through OnSaveSuc, which closes the dialog with
 * OK, or through OnSaveFail, which shows errors. ShowViewForAddShop and ShowViewForEditShop fill
 * the fields, set the entity, then block in ShowDialog and return true only if the dialog ended
 * with OK. Presenter must be assigned before Save is clicked. The other buttons and the link open
 * web pages in the default browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IView.Trade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter.Trade;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.ExchangeObject;
using Renrafen.ToolBox.Enumeration;
using Renrafen.ToolBox.Business.IView.Order;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopCCJView :
        DevExpress.XtraEditors.XtraForm, IShopCCJView
    {
        #region 属性

        /// <summary>
        /// A null value here makes the ViewEntity getter build a fresh entity on its next read.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        public IShopCCJPresenter Presenter { get; set; }

        /// <summary>
        /// 视图实体对象
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            // The entity is created lazily, so after ShowViewForAddShop clears it, the first save
            // builds a new entity instead of reusing one from an earlier edit.
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();

                    RegisterCtlToShopViewEntity(_viewEntity);

                }
                return _viewEntity;
            }
            // Null is accepted here; RegisterCtlToShopViewEntity returns at once for null.
            set
            {
                _viewEntity = value;

                RegisterCtlToShopViewEntity(_viewEntity);
            }
        }

        #endregion

        #region 构造

        public ShopCCJView()
        {
            InitializeComponent();

            //设置图标
            this.Icon = Tool.ToolServer.ToolBoxIcon;
        }

        #endregion

        #region 实现接口

        /// <summary>
        /// 保存成功
        /// </summary>
        public void OnSaveSuc()
        {
            // DialogResult is set before Close so that the pending ShowDialog call returns OK and
            // the Show methods return true.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// 保存失败
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // The errors come from the form's own ViewEntity, and the argument only decides,
            // through its null check, whether anything is shown.
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        /// <summary>
        /// 显示视图(添加店铺)
        /// </summary>
        /// <returns></returns>
        public bool ShowViewForAddShop()
        {
            // All five fields are cleared, so opening for a new shop after an edit shows none of
            // the previous shop's values.
            this.txtShopName.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";
            this.txtUCode.Text = "";
            this.txtSecret.Text = "";

            // Setting the entity to null means the next save creates a new entity rather than
            // overwriting one passed to an earlier edit.
            this.ViewEntity = null;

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
        /// 显示视图(编辑店铺)
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // viewEntity is read without a null check, so callers must always pass an entity.
            this.txtShopName.Text = viewEntity.ShopName;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;
            this.txtUCode.Text = viewEntity.AppKey;
            this.txtSecret.Text = viewEntity.AppSecret;

            // The caller's own object is kept, so btnSave_Click writes the edited values into it
            // before the presenter runs, whether or not the save then succeeds.
            this.ViewEntity = viewEntity;

            // ShowDialog blocks until the form closes; a close without OnSaveSuc leaves
            // DialogResult as Cancel, so this returns false.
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

        #endregion

        #region 辅助方法

        /// <summary>
        /// 映射视图实体
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;
        }

        #endregion

        #region UI事件

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.shopvendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.shopvendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }


        private void btnGetUCodeSecret_Click(object sender, EventArgs e)
        {
            // The organisation name from the cache class is appended as-is to the end of the page
            // address.
            string url = "http://seller.chuchujie.com/sqe/Shop/get_shop_secret/org_name/" + Renrafen.ToolBox.Business.Service.Cache.CCJAppInfo.OrgName;

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog report Cancel, so the calling
            // Show method returns false.
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as empty in the checks below.
            string account = this.txtShopName.Text.Trim();
            string apikey = this.txtUCode.Text.Trim();
            string secret = this.txtSecret.Text.Trim();

            
            string renrafenUserName = this.txt_renrafenUserName.Text.Trim();
            string renrafenPwd = this.txt_renrafenPwd.Text.Trim();

            // The checks run in field order and stop at the first empty field, so only one message
            // is shown per click.
            if (string.IsNullOrEmpty(account))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入网店帐号");
                return;
            }
            if (string.IsNullOrEmpty(apikey))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入授权ID");
                return;
            }
            if (string.IsNullOrEmpty(secret))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入授权秘钥");
                return;
            }
            if (string.IsNullOrEmpty(renrafenUserName))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入云帆帐号");
                return;
            }
            if (string.IsNullOrEmpty(renrafenPwd))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入云帆密码");
                return;
            }

            // The trimmed shop name is stored both as Acount and as ShopName.
            this.ViewEntity.Acount = account;
            this.ViewEntity.ShopName = account;
            this.ViewEntity.AppKey = apikey;
            this.ViewEntity.AppSecret = secret;
            this.ViewEntity.SsUserName = renrafenUserName;
            this.ViewEntity.SsPwd = renrafenPwd;

            // The form stays open after this call until the presenter calls OnSaveSuc.
            this.Presenter.OnSave(this.ViewEntity);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://www.shopvendor.example/help/4109.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = "http://www.shopvendor.example/services/Service.aspx?id=51";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #endregion


    }
}
