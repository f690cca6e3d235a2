/*
 * Presenter between one platform's shop dialog and its shop service. The constructor keeps the
 * view and the service and makes itself the view's Presenter so saves come back here. EditShop
 * turns a stored Sys_shop into a ShopViewEntity, decrypting the secrets that are present, and
 * returns whatever the edit dialog reports. OnSave fixes the platform fields and order flags, then
 * lets the service validate before inserting or updating, and signals the view either way.
 */
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    /// <summary>
    /// 楚楚街店铺Presenter
    /// </summary>
    internal class ShopCCJPresenter : IShopCCJPresenter
    {
        private IShopCCJView  _shopCCJView = null;
        private IShopCCJService _shopCCJService = null;

        public ShopCCJPresenter(IShopCCJView shopCCJView, IShopCCJService shopCCJService)
        {
            _shopCCJView = shopCCJView;
            // Overwrites any presenter the view held before, so the view talks to this instance
            // from here on.
            _shopCCJView.Presenter = this;
            _shopCCJService = shopCCJService;
        }

        #region IShopCCJPresenter 成员

        public bool AddShop()
        {
            return _shopCCJView.ShowViewForAddShop();
        }

        public bool EditShop(DbEntity.Sys_shop shop)
        {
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
            // StateInfo is always blanked for editing; SysId and SysImg come from the stored
            // record here, not from fixed values.
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "楚楚街";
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
            return _shopCCJView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity exits silently, with no service call and no view callback.
            if (null == viewEntity)
            { return; }

            // The system id and name are forced here, overriding whatever the view sent, before
            // validation runs.
            viewEntity.SysId = 37;
            viewEntity.SysName = "楚楚街";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(35);

            // Both order fields become 1 on every save, whether the shop is new or edited.
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;

            string remsg = _shopCCJService.CheckShop(viewEntity);
            // Any non-empty CheckShop message aborts the save; the view only receives the entity
            // in OnSaveFail, not the message.
            if (!string.IsNullOrEmpty(remsg))
            {
                _shopCCJView.OnSaveFail(viewEntity);
                return;
            }
            // Only reached after successful validation; OnSaveSuc is then called with no check of
            // this call's outcome.
            _shopCCJService.InserOrUpdateShop(viewEntity);

            _shopCCJView.OnSaveSuc();
        }

        #endregion
    }
}
