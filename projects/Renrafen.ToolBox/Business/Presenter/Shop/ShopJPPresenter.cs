/*
 * Presents shop creation and editing for one platform through a view and a service. The
 * constructor registers itself on the view so the view can call OnSave. EditShop builds a
 * decrypted ShopViewEntity from a stored Sys_shop and shows the edit view. OnSave fills in the
 * fixed platform values, validates through the service, and then either persists the entity or
 * hands it back to the view.
 */
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopJPPresenter : IShopJPPresenter
    {
        IShopJPView _shopJPView = null;
        IShopJPService _shopJPService = null;
        public ShopJPPresenter(IShopJPView shopJPView, IShopJPService shopJPService)
        {
            this._shopJPView = shopJPView;
            // Setting Presenter gives the view its route back to OnSave; a null view throws a
            // NullReferenceException at this line.
            _shopJPView.Presenter = this;
            _shopJPService = shopJPService;
        }

        public bool AddShop()
        {
            return _shopJPView.ShowViewForAddShop();
        }
        /// <summary>
        /// The three encrypted fields are decrypted only when non-empty. The display name is fixed,
        /// and the id and image follow the stored row.
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "卷皮";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            return _shopJPView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // SysId is not assigned in this method, so CheckShop and InserOrUpdateShop receive
            // whatever id the entity already holds. The image is always looked up with 24.
            viewEntity.SysName = "卷皮";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(24);//卷皮
            // OrderState on and OrderVerNum 1 are applied on each save, including when an existing
            // shop is edited.
            viewEntity.OrderState = (int)Common.Enums.OnOrOff.ON;
            viewEntity.OrderVerNum = 1;

            // Any non-empty message means validation failed; the entity goes to OnSaveFail and no
            // insert or update runs.
            string msg = _shopJPService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))
            {
                _shopJPView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopJPService.InserOrUpdateShop(viewEntity);
                _shopJPView.OnSaveSuc();
            }
        }
    }
}
