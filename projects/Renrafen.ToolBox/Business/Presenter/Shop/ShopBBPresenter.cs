/*
 * Presenter for one shop platform. EditShop converts a stored Sys_shop into a ShopViewEntity with
 * decrypted secrets and opens the edit view, and AddShop opens an empty add view. OnSave validates
 * and stores whatever the view returns. The constructor sets itself as the view's Presenter so the
 * view can call OnSave. On save, the display name, image and order fields are forced before the
 * service checks the entity, so values the view put there are overwritten.
 */
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    /// <summary>
    /// 贝贝店铺的Presenter
    /// </summary>
    internal class ShopBBPresenter : IShopBBPresenter
    {
        private IShopBBView _shopBBView = null;
        private IShopBBService _shopBBService = null;

        public ShopBBPresenter(IShopBBView shopBBView, IShopBBService shopBBService)
        {
            _shopBBView = shopBBView;
            // A view is bound to the last presenter constructed with it, because this assignment
            // overwrites any earlier one.
            _shopBBView.Presenter = this;
            _shopBBService = shopBBService;
        }

        #region IShopBBPresenter 成员

        public bool AddShop()
        {
            return _shopBBView.ShowViewForAddShop();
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
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "贝贝";
            viewEntity.AuthCode = shop.Authcode;
            // AuthCode and SsPwd are copied raw here and decrypted below only when non-empty;
            // AwsSecret stays as stored.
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
            return _shopBBView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity is ignored silently: neither OnSaveFail nor OnSaveSuc is called, so
            // the view gets no feedback.
            if (null == viewEntity)
            { return; }

            viewEntity.SysName = "贝贝";
            // The image is looked up with the literal 38, not viewEntity.SysId, and SysId itself
            // is left as the view set it.
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(38);

            // OrderState and OrderVerNum are reset to 1 on every save, for a new shop or an edit,
            // before validation sees them.
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;

            string remsg = _shopBBService.CheckShop(viewEntity);
            // A non-empty CheckShop message stops the save; only the entity goes back to the view,
            // not the message text.
            if (!string.IsNullOrEmpty(remsg))
            {
                _shopBBView.OnSaveFail(viewEntity);
                return;
            }
            _shopBBService.InserOrUpdateShop(viewEntity);

            _shopBBView.OnSaveSuc();
        }

        #endregion
    }
}
