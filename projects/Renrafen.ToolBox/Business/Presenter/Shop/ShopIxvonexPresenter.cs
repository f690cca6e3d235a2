/*
 * Presents the add, edit and save dialog for one platform's shop record and adds an account
 * lookup. EditShop copies a Sys_shop into a ShopViewEntity, decrypting the app secret, auth code
 * and password when present and carrying the two expiry values, then returns the edit view's
 * result. The view calls back into OnSave, which validates through the service and inserts or
 * updates only on an empty check result. It stamps no platform fields, so the entity is saved
 * exactly as the view filled it.
 */
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.IView;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    /// <summary>
    /// 设置平台属性Presenter
    /// </summary>
    class ShopIxvonexPresenter : IShopIxvonexPresenter
    {

        /// <summary>
        /// Presenter for the Ixvonex shop dialog.
        /// </summary>
        private IShopIxvonexView _shopIxvonexView = null;
        private IShopIxvonexService _shopIxvonexService = null;
        public ShopIxvonexPresenter(IShopIxvonexView shopIxvonexView, IShopIxvonexService shopIxvonexService)
        {

            this._shopIxvonexView = shopIxvonexView;
            // Must run before the view is shown, since the view reaches OnSave through this
            // property.
            this._shopIxvonexView.Presenter = this;
            this._shopIxvonexService = shopIxvonexService;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // A null or empty app secret is kept unchanged; only a non-empty one is replaced by
            // its decrypted text.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "阿里巴巴";
            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }
            // Both expiry values are copied without conversion, so the view shows exactly what is
            // stored.
            viewEntity.R2_expires_in = shop.R2_expires_in;
            viewEntity.W2_expires_in = shop.W2_expires_in;

            return _shopIxvonexView.ShowViewForEditShop(viewEntity);
        }

        public bool AddShop()
        {

            return _shopIxvonexView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // Any non-empty string means the check failed; its text is not passed on, and the view
            // only gets the entity back through OnSaveFail. Null or empty proceeds to
            // InserOrUpdateShop and then OnSaveSuc.
            string checkResult = _shopIxvonexService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _shopIxvonexView.OnSaveFail(viewEntity);
                return;
            }

            _shopIxvonexService.InserOrUpdateShop(viewEntity);
            _shopIxvonexView.OnSaveSuc();


        }

        /// <summary>
        /// Pass-through: the account string goes to the service unchanged and its Sys_shop result
        /// is returned as is.
        /// </summary>
        public Sys_shop GetShopBySysIdAndAcount(string acount)
        {
            return _shopIxvonexService.GetShopBySysIdAndAcount(acount);
        }
    }
}
