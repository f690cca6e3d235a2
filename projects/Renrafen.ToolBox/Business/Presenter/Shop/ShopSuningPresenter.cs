/*
 * Presents the add, edit and save dialog for one platform's shop record, between an
 * IShopSuningView and an IShopSuningService. EditShop maps a stored Sys_shop onto a
 * ShopViewEntity, decrypting the app secret and auth code when non-empty, and returns the edit
 * view's result. OnSave, called back by the view, stamps no fields; it validates through the
 * service and then either fails back to the view or inserts or updates and signals success.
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
    class ShopSuningPresenter : IShopSuningPresenter
    {

        private IShopSuningView _shopSuningView = null;
        private IShopSuningService _shopSuningService = null;
        public ShopSuningPresenter(IShopSuningView shopSuningView, IShopSuningService shopSuningService)
        {

            this._shopSuningView = shopSuningView;
            // Gives the view the presenter it calls OnSave on.
            this._shopSuningView.Presenter = this;
            this._shopSuningService = shopSuningService;
        }

        public bool AddShop()
        {
            return _shopSuningView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // An empty or null secret is left as is; only stored text is decrypted.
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
            viewEntity.SysName = "淘宝/天猫";
            viewEntity.AuthCode = shop.Authcode;
            // As with the app secret, decryption happens only for a non-empty auth code; password
            // fields are not copied here.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopSuningView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // The entity is checked exactly as the view built it; any non-empty result means
            // failure and nothing is written.
            string checkResult = _shopSuningService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _shopSuningView.OnSaveFail(viewEntity);
                return;
            }

            _shopSuningService.InserOrUpdateShop(viewEntity);
            _shopSuningView.OnSaveSuc();


        }


    }
}
