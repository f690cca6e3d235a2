/*
 * Handles adding and editing shops for one platform by linking a view and a service. The
 * constructor registers the presenter on the view so the view can call OnSave. EditShop copies a
 * stored Sys_shop into a ShopViewEntity, decrypting AppSecret, SsPwd and AuthCode, and shows the
 * edit view. OnSave fixes the platform fields, validates through the service, and then either
 * saves and signals success or returns the entity to the view.
 */
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;


namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopFCCPresenter : IShopFCCPresenter
    {
        IShopFCCView _shopFCCView = null;
        IShopFCCService _shopFCCService = null;
        public ShopFCCPresenter(IShopFCCView shopFCCView, IShopFCCService shopFCCService)
        {
            this._shopFCCView = shopFCCView;
            // The view needs this reference to call back into OnSave; the service is assigned
            // right after, before any callback can use it.
            _shopFCCView.Presenter = this;
            this._shopFCCService = shopFCCService;
        }

        public bool AddShop()
        {
            return _shopFCCView.ShowViewForAddShop();
        }
        /// <summary>
        /// Decryption runs only on non-empty values, which keeps null or empty fields away from
        /// DecryptTo. The view's boolean result is returned as is.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "FCC";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopFCCView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // The image is looked up with the literal 31, the same value assigned to SysId on the
            // next line, so the order of these two lines does not matter.
            viewEntity.SysName = "FCC";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(31);
            viewEntity.SysId = 31;
            // Every save sets OrderState on and OrderVerNum to 1, whatever values the entity held
            // before.
            viewEntity.OrderState = (int)Common.Enums.OnOrOff.ON;
            viewEntity.OrderVerNum = 1;

            // Validation gates persistence. A non-empty message skips InserOrUpdateShop and calls
            // OnSaveFail with the same entity.
            string msg = _shopFCCService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))
            {
                _shopFCCView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopFCCService.InserOrUpdateShop(viewEntity);
                _shopFCCView.OnSaveSuc();
            }
        }
    }
}
