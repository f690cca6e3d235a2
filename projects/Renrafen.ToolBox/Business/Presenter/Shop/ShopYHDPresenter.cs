/*
 * Runs the add and edit flow for this platform's shop accounts. EditShop builds a ShopViewEntity
 * from a stored Sys_shop, decrypting the encrypted fields before the edit view opens. The view
 * then calls OnSave through the Presenter back-reference. OnSave stamps fixed platform values and
 * checks for a clashing shop through the service. It saves and reports success only when that
 * check returns nothing.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopYHDPresenter : IShopYHDPresenter
    {
        IShopYHDView _shopYHDView = null;//视图

        IShopYHDService _shopYHDService = null;//服务

        public ShopYHDPresenter(IShopYHDView shopYHDView, IShopYHDService shopYHDService)
        {
            this._shopYHDView = shopYHDView;
            // The back-reference must exist before the view opens, since the view reaches OnSave
            // through it.
            this._shopYHDView.Presenter = this;

            this._shopYHDService = shopYHDService;
        }

        //添加店铺
        public bool AddShop()
        {
            return this._shopYHDView.ShowViewForAddShop();

        }

        //编辑店铺
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // Decryption is skipped for null or empty values, which reach the view unchanged;
            // AwsSecret is passed along as stored.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "一号店";

            shopViewEntity.AuthCode = shop.Authcode;
            shopViewEntity.SsUserName = shop.Sszgusername;
            shopViewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(shopViewEntity.SsPwd))
            {
                shopViewEntity.SsPwd = RijndaelCrypt.DecryptTo(shopViewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);//授权码
            }

            return this._shopYHDView.ShowViewForEditShop(shopViewEntity);
        }

        //保存
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (null == viewEntity)
                return;
            
            viewEntity.SysName = "一号店";
            // The image id is the fixed 10, while SysId keeps whatever the view supplied;
            // OrderState and OrderVerNum are set to 1 on each save, edits too.
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(10);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            string r = _shopYHDService.CheckShop(viewEntity);//检查店铺是否重复
            // Any non-empty text from CheckShop blocks the write; the view learns of the failure
            // only through the returned entity, not the text.
            if (!string.IsNullOrEmpty(r))
            {
                _shopYHDView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopYHDService.InserOrUpdateShop(viewEntity);

                this._shopYHDView.OnSaveSuc();
            }
        }
    }
}
