/*
 * Runs shop creation and editing for one platform and adds pass-through token, merchant-info and
 * auth-code calls. The constructor stores the view and the service and then registers on the view
 * as its Presenter. EditShop converts a stored Sys_shop into a ShopViewEntity with decrypted
 * secrets for the edit view. OnSave stamps id 59, validates the entity through the service, and
 * then saves it or sends it back to the view. All the remaining methods hand straight off to the
 * service.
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
    class ShopKSPresenter : IShopKSPresenter
    {
        IShopKSView _shopKSView = null;
        IShopKSService _shopKSService = null;
        public ShopKSPresenter(IShopKSView shopKSView, IShopKSService IShopKSService)
        {
            this._shopKSView = shopKSView;   
            this._shopKSService = IShopKSService;
            // Registering last means the service field is already set when the view first holds
            // this presenter.
            this._shopKSView.Presenter = this;
        }

        public bool AddShop()
        {
            return _shopKSView.ShowViewForAddShop();
        }
        /// <summary>
        /// AppSecret, SsPwd and AuthCode are decrypted only when they hold text. Empty or null
        /// values pass through so DecryptTo never sees them.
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
            viewEntity.SysName = "快手小店";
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

            return _shopKSView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // SysId is forced to 59, and the image lookup reads the field back, so the two always
            // agree. The order values are reset on every save.
            viewEntity.SysId = 59;
            viewEntity.SysName = "快手小店";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(viewEntity.SysId);
            viewEntity.OrderState = (int)Common.Enums.OnOrOff.ON;
            viewEntity.OrderVerNum = 1;

            // An empty result from CheckShop is the only path to InserOrUpdateShop; any message
            // returns the entity to the view unsaved.
            string msg = _shopKSService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))
            {
                _shopKSView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopKSService.InserOrUpdateShop(viewEntity);
                _shopKSView.OnSaveSuc();
            }
        }

        /// <summary>
        /// This method and the refresh and CheckAuthCode methods below return the service's result
        /// unchanged.
        /// </summary>
        public string GetServerToken(Sys_shop shop)
        {
            return _shopKSService.GetServerToken(shop);
        }

        public bool ksPopAuthTokenRefresh(Sys_shop shop)
        {
            return _shopKSService.ksPopAuthTokenRefresh(shop);
        }

        public bool CheckAuthCode(string token)
        {
            return _shopKSService.CheckAuthCode(token);
        }

        /// <summary>
        /// All three out values are filled by the service; the bool result is the service's own
        /// answer.
        /// </summary>
        public bool GetMerchantMessage(string token, out string name, out string sellerId, out string openId)
        {
            return _shopKSService.GetMerchantMessage(token, out name, out sellerId, out openId);
        }

        /// <summary>
        /// Passing by ref lets the service replace the caller's entity. The out error is always
        /// assigned before the call returns.
        /// </summary>
        public bool CreateToken(ref ShopViewEntity shop, out string error)
        {
            return _shopKSService.CreateToken(ref shop, out error);
        }
    }
}
