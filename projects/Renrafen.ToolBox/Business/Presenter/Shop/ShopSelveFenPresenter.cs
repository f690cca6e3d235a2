/*
 * Presents the add, edit and save dialog for a shop record of the platform with system id 18.
 * EditShop maps a stored Sys_shop onto a ShopViewEntity, decrypting the app secret, auth code and
 * password when non-empty and carrying both expiry values, then returns the edit view's result.
 * The view calls back into OnSave, which forces id 18, its name and image, and order fields of 1.
 * It then validates through the service and either reports failure or inserts or updates and
 * reports success.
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
    class ShopSelveFenPresenter : IShopSelveFenPresenter
    {

        private IShopSelveFenView _ShopSelveFenView = null;
        private IShopSelveFenService _ShopSelveFenService = null;
        /// <summary>
        /// Takes the service first and the view second, the reverse of the other presenters here,
        /// so callers must pass the arguments in that order.
        /// </summary>
        public ShopSelveFenPresenter(IShopSelveFenService service,IShopSelveFenView view)
        {

            this._ShopSelveFenView = view;
            // Wires the view to this presenter before anything else touches it, so the view's save
            // reaches OnSave.
            this._ShopSelveFenView.Presenter = this;
            this._ShopSelveFenService=service;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
           
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "口袋购物微店";
            viewEntity.AuthCode = shop.Authcode;

            viewEntity.Remark = shop.Remark;
            // Only a non-empty auth code is decrypted; a missing one stays null or empty for the
            // view.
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
            // Expiry values pass through untouched, so the view shows what the record holds.
            viewEntity.R2_expires_in = shop.R2_expires_in;
            viewEntity.W2_expires_in = shop.W2_expires_in;

            return _ShopSelveFenView.ShowViewForEditShop(viewEntity);
        }

        public bool AddShop()
        {

            return _ShopSelveFenView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // Id 18 drives both SysId and the image lookup, so an entity arriving with any other
            // id, say 0, is saved as 18; OrderState and OrderVerNum are both reset to 1.
            viewEntity.SysId = 18;
            viewEntity.SysName = "口袋购物微店";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(18);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            // The check runs on the stamped entity; null or empty means proceed, and any text
            // sends the entity back through OnSaveFail without writing.
            string checkResult = _ShopSelveFenService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _ShopSelveFenView.OnSaveFail(viewEntity);
                return;
            }

            _ShopSelveFenService.InserOrUpdateShop(viewEntity);
            _ShopSelveFenView.OnSaveSuc();


        }


    }
}
