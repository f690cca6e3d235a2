/*
 * Connects a shop-editing view to a shop service for one fixed system. The constructor hands the
 * view a reference back to this presenter. AddShop opens an empty form. EditShop fills a
 * ShopViewEntity from a stored Sys_shop, decrypting its secret fields, and opens the form with it.
 * OnSave stamps the entity with the fixed system id, name and image, and asks the service to check
 * it. If the check passes it writes the entity and signals success; otherwise it signals failure
 * with the entity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IView.Shop;
using Renrafen.ToolBox.DAL;
using Renrafen.ToolBox.IDAL;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Business.Presenter
{
    internal class ShopJGPresenter : IShopJGPresenter
    {
        private IShopJGView _shopJGView = null;
        private IShopJGService _shopJGService = null;

        public ShopJGPresenter(IShopJGView shopJGView, IShopJGService shopJGService)
        {
            this._shopJGView = shopJGView;
            // Needs a non-null view and must follow the field assignment. Otherwise the view has
            // no presenter to reach.
            this._shopJGView.Presenter = this;
            _shopJGService = shopJGService;
        }

        /// <summary>
        /// 添加店铺
        /// </summary>
        public bool AddShop()
        {
            return this._shopJGView.ShowViewForAddShop();
        }

        /// <summary>
        /// 编辑店铺
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            // The shop must not be null. Only the non-empty AppSecret, SsPwd and AuthCode values
            // go through RijndaelCrypt.DecryptTo, so empty ones stay empty. AwsSecret is passed on
            // as stored.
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
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(shop.Sysid);
            // The name is hard-coded, while SysId and SysImg come from shop.Sysid.
            viewEntity.SysName = "金瓜";
            viewEntity.AuthCode = shop.Authcode;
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

            return this._shopJGView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            // These values override anything the view supplied: the system is fixed to 43, and the
            // order state and version both start at 1 on every save.
            viewEntity.SysId = 43;
            viewEntity.SysName = "金瓜";
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(43);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;


            // An empty or null string counts as a pass. Any message sends the entity back to the
            // view's failure handler, and nothing is saved.
            string strError = this._shopJGService.CheckShop(viewEntity);

            if (!string.IsNullOrEmpty(strError))
            {
                this._shopJGView.OnSaveFail(viewEntity);
            }
            else
            {
                // Reached only after a passing check. Success is signalled after the write.
                this._shopJGService.InserOrUpdateShop(viewEntity);
                this._shopJGView.OnSaveSuc();
            }
        }
    }
}
