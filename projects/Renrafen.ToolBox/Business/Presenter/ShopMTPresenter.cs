/*
 * Connects a shop-editing view to a shop service for one fixed system. When constructed, the
 * presenter sets itself as the view's Presenter. AddShop just opens the view. EditShop copies a
 * stored Sys_shop into a ShopViewEntity, decrypting non-empty secret fields, and opens the view
 * for editing. OnSave overwrites the entity's system fields with fixed values and runs the service
 * check. It then either inserts or updates the shop and reports success, or hands the entity back
 * to the view's failure callback.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IView.Shop;
using Renrafen.ToolBox.DAL;
using Renrafen.ToolBox.IDAL;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Business.Presenter
{
    internal class ShopMTPresenter : IShopMTPresenter
    {
        private IShopMTView _shopMTView = null;
        private IShopMTService _shopMTService = null;

        public ShopMTPresenter(IShopMTView shopMTView, IShopMTService shopMTService)
        {
            this._shopMTView = shopMTView;
            // Needs a non-null view and must come after the field is set, or the view has no link
            // back to this presenter.
            this._shopMTView.Presenter = this;
            _shopMTService = shopMTService;
        }

        /// <summary>
        /// 添加店铺
        /// </summary>
        public bool AddShop()
        {
            return this._shopMTView.ShowViewForAddShop();
        }

        /// <summary>
        /// 编辑店铺
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            // Requires a non-null shop. Each of AppSecret, SsPwd and AuthCode is decrypted only if
            // it has content, so null or empty values pass through unchanged. AwsSecret is never
            // decrypted here.
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(shop.Sysid);
            // A fixed display name. The id and image still come from the stored shop's Sysid.
            viewEntity.SysName = "萌推";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return this._shopMTView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            // The entity is pinned to system 49 whatever the view entered. OrderState and
            // OrderVerNum are both set to 1 each time OnSave runs.
            viewEntity.SysId = 49;
            viewEntity.SysName = "萌推";
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(49);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;


            // A null or empty return means the check passed. Otherwise the failure callback gets
            // the entity and the service is not asked to save.
            string strError = this._shopMTService.CheckShop(viewEntity);

            if (!string.IsNullOrEmpty(strError))
            {
                this._shopMTView.OnSaveFail(viewEntity);
            }
            else
            {
                // Runs only after an empty check result. OnSaveSuc follows the write.
                this._shopMTService.InserOrUpdateShop(viewEntity);
                this._shopMTView.OnSaveSuc();
            }
        }
    }
}
