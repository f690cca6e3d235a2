/*
 * Presents the add, edit and save dialog for a shop record of the platform with system id 36,
 * joining an IShopPQDView to an IShopPQDService. EditShop copies a stored Sys_shop into a
 * ShopViewEntity, decrypting the app secret, password and auth code when they are non-empty, and
 * returns the edit view's result. OnSave, called back by the view, fixes the platform name, image,
 * id and order fields, validates through the service, and then either hands the entity back as
 * failed or inserts or updates it and reports success.
 */
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    /// <summary>
    /// 设置平台属性Presenter
    /// </summary>
    class ShopPQDPresenter : IShopPQDPresenter
    {

        private IShopPQDView _shopPQDView = null;
        private IShopPQDService _shopPQDService = null;
        public ShopPQDPresenter(IShopPQDView shopPQDView, IShopPQDService shopPQDService)
        {

            this._shopPQDView = shopPQDView;
            // Lets the view reach OnSave on this presenter, so it must be set before the dialog is
            // shown.
            this._shopPQDView.Presenter = this;
            this._shopPQDService = shopPQDService;
        }

        public bool AddShop()
        {
            return _shopPQDView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Skips DecryptTo for null or empty values, so only a stored, non-empty secret is
            // turned into plain text.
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
            viewEntity.SysName = "PQD";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }


            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopPQDView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // All three platform fields are stamped together from the fixed id 36; for example, an
            // entity from the view with SysId 0 leaves with SysId 36 and the image for 36. Order
            // state and version are reset to 1 on every save, whether new or edited.
            viewEntity.SysName = "PQD";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(36);
            viewEntity.SysId = 36;
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            // Validation sees the stamped values; a non-empty result ends the save early through
            // OnSaveFail.
            string checkResult = _shopPQDService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _shopPQDView.OnSaveFail(viewEntity);
                return;
            }

            _shopPQDService.InserOrUpdateShop(viewEntity);
            _shopPQDView.OnSaveSuc();
        }


    }
}
