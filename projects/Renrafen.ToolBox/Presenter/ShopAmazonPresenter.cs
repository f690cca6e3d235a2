/*
 * Mediates the Amazon shop add and edit dialog. AddShop shows an empty dialog, while EditShop
 * copies a stored shop record into a view entity, decrypting its three encrypted fields, and shows
 * that. Both return the view's bool. The view calls OnSave, which validates through the service
 * and either reports failure or inserts or updates the shop and reports success. Three further
 * handlers open help, registration and password-recovery pages in the default browser.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class ShopAmazonPresenter : Renrafen.ToolBox.IPresenter.IShopAmazonPresenter
    {
        private IShopAmazonView _shopAmazonView = null;
        private IShopAmazonService _shopAmazonService = null;

        public ShopAmazonPresenter(IShopAmazonView shopAmazonView, IShopAmazonService shopAmazonService)
        {
            this._shopAmazonView = shopAmazonView;
            this._shopAmazonView.Presenter = this;

            this._shopAmazonService = shopAmazonService;
        }

        public bool AddShop()
        {
            bool showViewResult = this._shopAmazonView.ShowViewForAddShop();

            return showViewResult;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Only non-empty values are decrypted; null or empty secrets are passed to the view
            // unchanged.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }

            viewEntity.AwsSecret = shop.Awssecret;
            if (!string.IsNullOrEmpty(viewEntity.AwsSecret))
            {
                viewEntity.AwsSecret = RijndaelCrypt.DecryptTo(viewEntity.AwsSecret);
            }

            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            // Status text starts empty each time the edit dialog opens.
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            // The platform image comes from the shop's system id, but the display name is fixed to
            // this platform regardless of that id.
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = "亚马逊中国";
            viewEntity.SsUserName = shop.Sszgusername;
            // The password field of the record feeds SsPwd and, like the secrets, is decrypted
            // only when non-empty.
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }

            bool showViewResult = this._shopAmazonView.ShowViewForEditShop(viewEntity);

            return showViewResult;
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity is dropped silently, with neither the fail nor the success callback.
            if (viewEntity == null)
                return;

            string result = this._shopAmazonService.CheckShop(viewEntity);
            // A non-empty string from CheckShop means validation failed; the text itself is not
            // forwarded, only the entity.
            if (!string.IsNullOrEmpty(result))
            {
                this._shopAmazonView.OnSaveFail(viewEntity);


            }
            else
            {
                this._shopAmazonService.InserOrUpdateShop(viewEntity);
                _shopAmazonView.OnSaveSuc();
            }
        }

        /// <summary>
        /// 手动获取Api
        /// </summary>
        public void OnManualGetApi()
        {
            string url = @"http://www.storetool.example/Help.aspx?id=1306";
            // The help link carries the current login sequence as secId; the registration and
            // password links below do not.
            url = UrlUtil.AddParmToUrl(url, "secId", Common.CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 打开注册
        /// </summary>
        public void OnRegister()
        {
            string url = @"http://www.storetool.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 打开找回密码
        /// </summary>
        public void OnFindPwd()
        {
            string url = @"http://www.storetool.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

    }
}
