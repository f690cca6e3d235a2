/*
 * Presents the add, edit and save dialog for one platform's shop record. EditShop copies only the
 * account, keys, remark, ids and name into a ShopViewEntity, decrypting just the app secret, and
 * returns the edit view's result. OnSave, called back by the view, changes nothing on the entity:
 * it validates through the service and then reports failure or inserts or updates and reports
 * success.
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
    class ShopQQPresenter : IShopQQPresenter
    {

        private IShopQQView _shopQQView = null;
        private IShopQQService _shopQQService = null;
        public ShopQQPresenter(IShopQQView shopQQView, IShopQQService shopQQService)
        {

            this._shopQQView = shopQQView;
            // Back-link the view needs in order to call OnSave.
            this._shopQQView.Presenter = this;
            this._shopQQService = shopQQService;
        }

        public bool AddShop()
        {
            return _shopQQView.ShowViewForAddShop();
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Only the app secret goes through decryption in this mapping; the auth code, password
            // and expiry fields are not copied, so the edit view receives them at their defaults.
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
            viewEntity.SysName = "QQ网购";
            return _shopQQView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // No platform id, name or order fields are set before the check, so validation and
            // saving use exactly what the view supplied. A non-empty result stops at OnSaveFail.
            string checkResult = _shopQQService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(checkResult))
            {
                _shopQQView.OnSaveFail(viewEntity);
                return;
            }
            _shopQQService.InserOrUpdateShop(viewEntity);
            _shopQQView.OnSaveSuc();
        }


    }
}
