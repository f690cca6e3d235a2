/*
 * Connects one platform's shop view to its shop service. The constructor stores both and registers
 * itself as the view's Presenter. EditShop builds a ShopViewEntity from a stored record,
 * decrypting AppSecret, SsPwd and AuthCode when they are present, and returns the view's result.
 * OnSave overwrites the system id, name, image and order fields with fixed values, then validates
 * and either reports failure or writes through the service and reports success.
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
    /// 楚楚通店铺Presenter
    /// </summary>
    internal class ShopBELTETRAPresenter : IShopBELTETRAPresenter
    {
        private IShopBELTETRAView  _shopBELTETRAView = null;
        private IShopBELTETRAService _shopBELTETRAService = null;

        public ShopBELTETRAPresenter(IShopBELTETRAView shopBELTETRAView, IShopBELTETRAService shopBELTETRAService)
        {
            _shopBELTETRAView = shopBELTETRAView;
            // Plain assignment, so the view always calls back into the most recently constructed
            // presenter.
            _shopBELTETRAView.Presenter = this;
            _shopBELTETRAService = shopBELTETRAService;
        }

        #region IShopBELTETRAPresenter 成员

        public bool AddShop()
        {
            return _shopBELTETRAView.ShowViewForAddShop();
        }

        public bool EditShop(DbEntity.Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            // Each encrypted field is decrypted only when non-empty, so a blank field reaches the
            // view as blank instead of going through DecryptTo.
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
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "楚楚通";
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
            // The bool comes straight from the view's edit dialog; this method adds no logic of
            // its own.
            return _shopBELTETRAView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity returns without touching the service or calling either view callback.
            if (null == viewEntity)
            { return; }

            // SysId, name and image are forced to fixed values whatever the view sent, so a shop
            // saved through this presenter always gets system id 35.
            viewEntity.SysId = 35;
            viewEntity.SysName = "楚楚通";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(35);

            // Order fields are set to 1 on every save, including edits, so any earlier values are
            // replaced.
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;

            string remsg = _shopBELTETRAService.CheckShop(viewEntity);
            // Validation runs after the forced fields are set, so CheckShop sees SysId 35; a
            // non-empty result ends the save with OnSaveFail.
            if (!string.IsNullOrEmpty(remsg))
            {
                _shopBELTETRAView.OnSaveFail(viewEntity);
                return;
            }
            // Reached only when CheckShop returned null or empty; OnSaveSuc follows
            // unconditionally after this call returns.
            _shopBELTETRAService.InserOrUpdateShop(viewEntity);

            _shopBELTETRAView.OnSaveSuc();
        }

        #endregion
    }
}
