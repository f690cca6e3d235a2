/*
 * Joins a shop-editing view to a shop service for a single platform. The constructor registers
 * this presenter on the view, which later calls OnSave. EditShop copies a stored Sys_shop into a
 * ShopViewEntity, decrypting the secret fields, and opens the edit view. OnSave sets the fixed
 * platform values, validates through the service, and then either persists the entity and reports
 * success or returns it to the view.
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
    class ShopMDPresenter : IShopMDPresenter
    {
        IShopMDView _shopMDView = null;
        IShopMDService _shopMDService = null;
        public ShopMDPresenter(IShopMDView shopMDView, IShopMDService shopMDService)
        {
            this._shopMDView = shopMDView;
            // The view relies on this reference to reach OnSave; a null view throws a
            // NullReferenceException at this line.
            _shopMDView.Presenter = this;
            _shopMDService = shopMDService;
        }

        public bool AddShop()
        {
            return _shopMDView.ShowViewForAddShop();
        }
        /// <summary>
        /// Decryption is skipped for empty or null AppSecret, SsPwd and AuthCode. SysId and the
        /// image come from the stored row, and the display name is fixed.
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
            viewEntity.SysName = "萌店";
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

            return _shopMDView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // No SysId is assigned here, so the entity keeps the id it arrived with, while the
            // image is always looked up with 32.
            viewEntity.SysName = "萌店";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(32);//萌店
            viewEntity.OrderState = (int)Common.Enums.OnOrOff.ON;
            // Each save switches OrderState on and resets OrderVerNum to 1, whether the shop is
            // new or edited.
            viewEntity.OrderVerNum = 1;

            // A non-empty message blocks the write and sends the entity to OnSaveFail. An empty or
            // null message leads to InserOrUpdateShop and then OnSaveSuc.
            string msg = _shopMDService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))
            {
                _shopMDView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopMDService.InserOrUpdateShop(viewEntity);
                _shopMDView.OnSaveSuc();
            }
        }
    }
}
