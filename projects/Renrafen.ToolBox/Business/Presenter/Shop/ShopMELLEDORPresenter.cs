/*
 * Presenter for one shop platform that also passes token calls through. The constructor stores the
 * view, the service and an IShopSetDao, and registers itself as the view's Presenter so the view
 * can call OnSave. EditShop builds a ShopViewEntity from a stored Sys_shop, decrypting AppSecret,
 * SsPwd and AuthCode when non-empty, and returns the edit dialog's result. OnSave pins the system
 * id to 50 along with the name, image and order flags, validates, then saves and notifies the
 * view.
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
    internal class ShopMELLEDORPresenter : IShopMELLEDORPresenter
    {
        private IShopMELLEDORView _shopMELLEDORView = null;
        private IShopMELLEDORService _shopMELLEDORService = null;
        private IShopSetDao _shopSetDao = null;

        public ShopMELLEDORPresenter(IShopMELLEDORView shopMELLEDORView, IShopMELLEDORService shopMELLEDORService, IShopSetDao shopSetDao)
        {
            _shopMELLEDORView = shopMELLEDORView;
            // Plain assignment: the view's callbacks go to whichever presenter was constructed
            // with it last.
            _shopMELLEDORView.Presenter = this;
            _shopMELLEDORService = shopMELLEDORService;
            _shopSetDao = shopSetDao;
        }

        #region IShopMELLEDORPresenter 成员

        public bool AddShop()
        {
            return _shopMELLEDORView.ShowViewForAddShop();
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
            // SysId and SysImg follow the stored record here; OnSave replaces them with the fixed
            // 50.
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "抖音小店";
            viewEntity.AuthCode = shop.Authcode;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }
            // Empty or null AuthCode skips DecryptTo, so the view shows it blank.
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }
            return _shopMELLEDORView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSave(ShopViewEntity viewEntity)
        {
            // Null input is dropped silently: no service call, no OnSaveFail, no OnSaveSuc.
            if (null == viewEntity)
            { return; }

            // Whatever system id, name or image the view supplied is replaced here, so validation
            // and storage always see 50.
            viewEntity.SysId = 50;
            viewEntity.SysName = "抖音小店";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(50);

            // Both order fields are 1 after every save, whether the shop is new or already stored.
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;

            string remsg = _shopMELLEDORService.CheckShop(viewEntity);
            // A non-empty message from CheckShop blocks the write; the view learns of the failure
            // only through OnSaveFail with the entity.
            if (!string.IsNullOrEmpty(remsg))
            {
                _shopMELLEDORView.OnSaveFail(viewEntity);
                return;
            }
            // Runs only after CheckShop returned null or empty, and OnSaveSuc follows without
            // checking this call's outcome.
            _shopMELLEDORService.InserOrUpdateShop(viewEntity);

            _shopMELLEDORView.OnSaveSuc();
        }

        /// <summary>
        /// 获取平台Token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string GetServerToken(DbEntity.Sys_shop shop)
        {
            // Whatever token the service produces for the record is returned unchanged.
            return _shopMELLEDORService.GetServerToken(shop);
        }

        /// <summary>
        /// melledorPopAuthTokenRefresh
        /// </summary>
        /// <param name="shop"></param>
        public bool melledorPopAuthTokenRefresh(DbEntity.Sys_shop shop)
        {
            // The service's bool result is returned unchanged.
            return _shopMELLEDORService.melledorPopAuthTokenRefresh(shop);
        }

        /// <summary>
        /// The token string reaches the service unchanged; no null or empty check is made here.
        /// </summary>
        public bool CheckAuthCode(string token)
        {
            return _shopMELLEDORService.CheckAuthCode(token);
        }

        #endregion
    }
}
