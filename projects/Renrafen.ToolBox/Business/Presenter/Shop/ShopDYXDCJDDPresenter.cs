/*
 * Presenter for one shop platform with token support. It keeps a view, a service and an
 * IShopSetDao, all supplied to the constructor, which also registers itself as the view's
 * Presenter. EditShop maps a stored record to a ShopViewEntity with decrypted secrets and shows
 * the edit dialog. OnSave forces the system id 1066, name, image and order flags, then validates
 * and saves through the service. GetServerToken, melledorPopAuthTokenRefresh and CheckAuthCode
 * pass straight through to the same service and return its result unchanged.
 */
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
   /// <summary>
   /// 抖音小店店铺(厂家代发订单）
   /// </summary>
    internal class ShopDYXDCJDDPresenter : IShopDYXDCJDDPresenter
    {
        private IShopDYXDCJDDView _shopDYXDCJDDView = null;
        private IShopDYXDCJDDService _shopDYXDCJDDService = null;
        private IShopSetDao _shopSetDao = null;

        public ShopDYXDCJDDPresenter(IShopDYXDCJDDView shopDYXDCJDDView,IShopDYXDCJDDService shopDYXDCJDDService, IShopSetDao shopSetDao)
        {
            _shopDYXDCJDDView = shopDYXDCJDDView;
            // The view keeps this presenter as its callback target; constructing another presenter
            // with the same view would replace it.
            _shopDYXDCJDDView.Presenter = this;
            _shopDYXDCJDDService = shopDYXDCJDDService;
            _shopSetDao = shopSetDao;
        }

        #region IShopDYXDCJDDPresenter 成员

        public bool AddShop()
        {
            return _shopDYXDCJDDView.ShowViewForAddShop();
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
            // The image comes from the stored Sysid here, while OnSave always uses the fixed 1066.
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "抖音小店厂家代发";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }
            // AuthCode is decrypted only when non-empty; the token methods below take the raw
            // Sys_shop, not this decrypted copy.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }
            return _shopDYXDCJDDView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSave(ShopViewEntity viewEntity)
        {
            // Null input returns with no service call and no view feedback.
            if (null == viewEntity)
            { return; }

            // SysId, name and image are overwritten, so any system id the view sent is replaced by
            // 1066 before validation.
            viewEntity.SysId = 1066;
            viewEntity.SysName = "抖音小店厂家代发";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(1066);

            // Order fields are reset to 1 on every save, including edits of an existing shop.
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;

            string remsg = _shopDYXDCJDDService.CheckShop(viewEntity);
            // A non-empty CheckShop message means failure; the message is dropped and the view
            // only gets the entity back.
            if (!string.IsNullOrEmpty(remsg))
            {
                _shopDYXDCJDDView.OnSaveFail(viewEntity);
                return;
            }
            _shopDYXDCJDDService.InserOrUpdateShop(viewEntity);

            _shopDYXDCJDDView.OnSaveSuc();
        }

        /// <summary>
        /// 获取平台Token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string GetServerToken(DbEntity.Sys_shop shop)
        {
            // The token is whatever the service returns for this record; the presenter does no
            // caching or checking.
            return _shopDYXDCJDDService.GetServerToken(shop);
        }

        /// <summary>
        /// melledorPopAuthTokenRefresh
        /// </summary>
        /// <param name="shop"></param>
        public bool melledorPopAuthTokenRefresh(DbEntity.Sys_shop shop)
        {
            // The service's bool result is returned as is.
            return _shopDYXDCJDDService.melledorPopAuthTokenRefresh(shop);
        }

        public bool CheckAuthCode(string token)
        {
            // The token string is passed on unchanged, with no null or empty check here.
            return _shopDYXDCJDDService.CheckAuthCode(token);
        }

        #endregion
    }
}
