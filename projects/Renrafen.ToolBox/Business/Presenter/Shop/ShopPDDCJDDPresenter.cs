/*
 * Presents the add, edit and save dialog for a shop record of the platform with system id 57, and
 * borrows token handling from an injected IShopPDDPresenter. EditShop builds a ShopViewEntity from
 * a stored Sys_shop, decrypting the app secret, password and auth code when present, and returns
 * the edit view's result. OnSave is called back by the view; it forces the platform id, name,
 * image and order fields, checks the entity through its own service, and either reports failure or
 * saves and reports success. The two token methods do no work of their own and forward every
 * argument to the other presenter.
 */
using System;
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
    class ShopPDDCJDDPresenter : IShopPDDCJDDPresenter
    {

        private IShopPDDCJDDView _shopPDDCJDDView = null;
        private IShopPDDCJDDService _shopPDDCJDDService = null;
        /// <summary>
        /// Used only by the two token methods; if it is null, either of those calls throws.
        /// </summary>
        private IShopPDDPresenter _shopPDDPresenter = null;
        public ShopPDDCJDDPresenter(IShopPDDCJDDView shopPDDCJDDView, IShopPDDCJDDService shopPDDCJDDService, IShopPDDPresenter shopPDDPresenter)
        {

            this._shopPDDCJDDView = shopPDDCJDDView;
            // Links the view back to this presenter so the view can call OnSave.
            this._shopPDDCJDDView.Presenter = this;
            this._shopPDDCJDDService = shopPDDCJDDService;
            this._shopPDDPresenter = shopPDDPresenter;
        }

        public bool AddShop()
        {
            return _shopPDDCJDDView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Each encrypted field is decrypted only when non-empty; a blank one reaches the view
            // blank.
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
            viewEntity.SysName = "拼多多厂家代打";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }


            // The auth code was copied still encrypted above, and this is the step that turns it
            // into plain text; a shop without an auth code keeps an empty field.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopPDDCJDDView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // Id 57 is written both as SysId and as the image lookup key, so a shop saved here
            // always carries this id whatever the view held; for example, an entity arriving with
            // SysId 0 leaves with 57 and the matching image.
            viewEntity.SysId = 57;
            viewEntity.SysName = "拼多多厂家代打";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(57);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            // Validation runs after stamping, so the service checks the forced values; a non-empty
            // result stops the save before InserOrUpdateShop is reached.
            string checkResult = _shopPDDCJDDService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _shopPDDCJDDView.OnSaveFail(viewEntity);
                return;
            }

            _shopPDDCJDDService.InserOrUpdateShop(viewEntity);
            _shopPDDCJDDView.OnSaveSuc();


        }
        /// <summary>
        /// Every out value comes straight from the injected presenter, so userName, token, both
        /// expiry times, userId and errMsg are exactly what it sets.
        /// </summary>
        public void PddPopAuthTokenCreate(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            _shopPDDPresenter.PddPopAuthTokenCreate(code, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in, out userId);
        }

        /// <summary>
        /// Same forwarding for refresh: the refresh token goes in, and the new token, expiry,
        /// refresh token, user id and any error message come back unchanged.
        /// </summary>
        public void pddPopAuthTokenRefresh(string refreshToken, out string token, out string errMsg, out DateTime expires_in, out string refresh_token, out string userId)
        {
            _shopPDDPresenter.pddPopAuthTokenRefresh(refreshToken, out token, out errMsg, out expires_in, out refresh_token, out userId);
        }
    }
}
