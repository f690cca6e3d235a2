/*
 * Presents the add, edit and save dialog for a shop record of the platform with system id 26, and
 * exposes that platform's token creation and refresh. EditShop copies a stored Sys_shop into a
 * ShopViewEntity, decrypting the app secret, password and auth code when present, and returns what
 * the edit view returns. OnSave, called back by the view, overwrites the platform id, name, image
 * and order fields, validates through IShopPDDService, and saves only when validation returns
 * nothing. The token methods pass straight through to the same service.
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
    class ShopPDDPresenter : IShopPDDPresenter
    {

        private IShopNewPDDView _shopPDDView = null;
        private IShopPDDService _shopPDDService = null;
        public ShopPDDPresenter(IShopNewPDDView shopPDDView, IShopPDDService shopPDDService)
        {

            this._shopPDDView = shopPDDView;
            // Set before anything else uses the view, so the view's callbacks reach this instance.
            this._shopPDDView.Presenter = this;
            this._shopPDDService = shopPDDService;
        }
        public bool AddShop()
        {

            return _shopPDDView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // A null or empty secret skips decryption and stays as stored; any other value is
            // replaced by DecryptTo's result.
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
            viewEntity.SysName = "拼多多";
            // Copied still encrypted; the check further down replaces it with plain text only when
            // it is non-empty.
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

            return _shopPDDView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // Forced to 26 on every save; for example, a view entity carrying SysId 0 is saved
            // with 26 and the image for 26, with OrderState and OrderVerNum both set to 1.
            viewEntity.SysId = 26;
            viewEntity.SysName = "拼多多";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(26);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            // A null or empty result means valid; anything else routes to OnSaveFail and nothing
            // is written.
            string checkResult = _shopPDDService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _shopPDDView.OnSaveFail(viewEntity);
                return;
            }

            _shopPDDService.InserOrUpdateShop(viewEntity);
            _shopPDDView.OnSaveSuc();


        }
        /// <summary>
        /// Pure forwarding: all out values, including errMsg and both expiry times, are exactly
        /// what the service sets.
        /// </summary>
        public void PddPopAuthTokenCreate(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            _shopPDDService.PddPopAuthTokenCreate(code, out userName, out token, out needOrder, out errMsg, out expires_in, out refresh_token, out re_expires_in, out userId);
        }

        /// <summary>
        /// This presenter does not keep the returned token, refresh token or expiry; they reach the
        /// caller only through the out parameters.
        /// </summary>
        public void pddPopAuthTokenRefresh(string refreshToken, out string token, out string errMsg, out DateTime expires_in, out string refresh_token, out string userId)
        {
            _shopPDDService.pddPopAuthTokenRefresh(refreshToken, out token, out errMsg, out expires_in, out refresh_token, out userId);
        }
    }
}
