/*
 * Presents the add and edit dialogs for this platform's shops and stores what the user enters.
 * EditShop converts a stored Sys_shop into a ShopViewEntity, decrypting the encrypted fields
 * before the edit view opens. The view calls OnSave back through the Presenter reference set in
 * the constructor. OnSave stamps fixed platform values and asks the service for a duplicate check.
 * It then either returns the entity to the view as a failure or writes it and reports success.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;

using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopZhe800Presenter : IShopZhe800Presenter
    {
        IShopZhe800View _shopZhe800View = null;//视图

        IShopZhe800Service _shopZhe800Service = null;//服务

        public ShopZhe800Presenter(IShopZhe800View shopZhe800View, IShopZhe800Service shopZhe800Service)
        {
            this._shopZhe800View = shopZhe800View;
            // Without this back-reference the view's save action could not reach OnSave, so it is
            // set before anything is shown.
            this._shopZhe800View.Presenter = this;

            this._shopZhe800Service = shopZhe800Service;
        }

        //添加店铺
        public bool AddShop()
        {
            return this._shopZhe800View.ShowViewForAddShop();

        }

        //编辑店铺
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // Only non-empty values are decrypted; null or empty ones pass through unchanged, and
            // AwsSecret is copied without decryption.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "zhe800";

            shopViewEntity.AuthCode = shop.Authcode;
            shopViewEntity.SsUserName = shop.Sszgusername;
            shopViewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(shopViewEntity.SsPwd))
            {
                shopViewEntity.SsPwd = RijndaelCrypt.DecryptTo(shopViewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);//授权码
            }
            return this._shopZhe800View.ShowViewForEditShop(shopViewEntity);
        }

        //保存
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (null == viewEntity)
                return;
            viewEntity.SysName = "zhe800";
            // The image comes from the fixed id 21, while SysId keeps the caller's value;
            // OrderState and OrderVerNum are reset to 1 on every save, edits included.
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(21);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            string r = _shopZhe800Service.CheckShop(viewEntity);//检查店铺是否重复
            // Any non-empty result cancels the write; its text is not forwarded, and the view sees
            // only the entity it gave.
            if (!string.IsNullOrEmpty(r))
            {
                _shopZhe800View.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopZhe800Service.InserOrUpdateShop(viewEntity);

                this._shopZhe800View.OnSaveSuc();
            }
        }
    }
}
