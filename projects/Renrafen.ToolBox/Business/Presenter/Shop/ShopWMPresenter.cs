/*
 * Presents the add and edit shop dialogs for one shop system and saves their result through the
 * shop service. The constructor registers this presenter on the view, so the dialog can route its
 * save action back to OnSave. EditShop copies a Sys_shop into a ShopViewEntity, decrypting stored
 * secrets, and returns the view's boolean dialog result. OnSave asks the service to check the
 * entity and inserts or updates it only when the check returns no message.
 */
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopWMPresenter : IShopWMPresenter
    {
        IShopWMView _shopWMView = null;
        IShopWMService _shopWMService = null;
        public ShopWMPresenter(IShopWMView shopWMView, IShopWMService shopWMService)
        {
            this._shopWMView = shopWMView;
            // Without this assignment the view would have no presenter to call OnSave on.
            this._shopWMView.Presenter = this;
            this._shopWMService = shopWMService;
        }

        /// <summary>
        /// 显示修改店铺对话框
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            // Only non-empty stored values are decrypted with RijndaelCrypt, because there is
            // nothing to decrypt in an empty value.
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                viewEntity.AppSecret = CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            // AwsSecret is copied exactly as stored, with no decryption step.
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            // The system name is a fixed label, while the image is looked up from shop.Sysid.
            viewEntity.SysName = "微盟";
            viewEntity.UserId = shop.UserId;
            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                viewEntity.AuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(viewEntity.SsPwd))
            {
                viewEntity.SsPwd = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
            }

            viewEntity.R2_expires_in = shop.R2_expires_in;
            viewEntity.W2_expires_in = shop.W2_expires_in;

            return this._shopWMView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// 显示添加店铺对话框
        /// </summary>
        /// <returns></returns>
        public bool AddShop()
        {
            return this._shopWMView.ShowViewForAddShop();
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null) return;

            // A null or empty message means the check passed. Any other text sends the entity back
            // through OnSaveFail and saves nothing; the message text itself is not handed to the
            // view.
            string msg = this._shopWMService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))//空值表示没有
            {
                this._shopWMView.OnSaveFail(viewEntity);
                return;
            }

            this._shopWMService.InserOrUpdateShop(viewEntity);
            this._shopWMView.OnSaveSuc();
        }

        public Sys_shop GetShopBySysIdAndAcount(string acount)
        {
            return this._shopWMService.GetShopBySysIdAndAcount(acount);
        }
    }
}
