/*
 * Connects a shop editing view to a shop service for one platform. EditShop and AddShop open the
 * view, either filled from a stored shop record or empty, and return whatever the view returns.
 * The view calls OnSave back through the Presenter link set in the constructor. OnSave validates
 * through the service, and only when validation passes does it store the shop and report success.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Presenter
{
    class ShopJDPresenter : IShopJDPresenter
    {
        private IShopJDView _shopJDView = null;
        private IShopJDService _shopJDService = null;

        public ShopJDPresenter(IShopJDView shopJDView, IShopJDService shopJDService)
        {
            _shopJDView = shopJDView;
            // Registers this presenter on the view so the view can call back into it, such as
            // OnSave.
            _shopJDView.Presenter = this;
            _shopJDService = shopJDService;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // AppSecret and AuthCode are stored encrypted and are decrypted only when non-empty,
            // so a null or empty value reaches the view unchanged; AwsSecret is copied as stored.
            if (!String.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            // A fixed platform label that does not come from the shop record.
            shopViewEntity.SysName = "京东";
            shopViewEntity.AuthCode = shop.Authcode;
            if (!String.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);
            }
            return _shopJDView.ShowViewForEditShop(shopViewEntity);
        }

        public bool AddShop()
        {
            return _shopJDView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity==null)
            {
                return;
            }

            // CheckShop returns an error text, which is empty or null when the entity passes; a
            // non-empty text stops the save before anything is written.
            String err = (_shopJDService as IShopService).CheckShop(viewEntity);
            if (!String.IsNullOrEmpty(err))
            {
                _shopJDView.OnSaveFail(viewEntity);
                return;
            }
            (_shopJDService as IShopService).InserOrUpdateShop(viewEntity);
            _shopJDView.OnSaveSuc();
        }
    }
}
