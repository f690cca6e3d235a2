/*
 * Connects a shop-editing view to a shop service for one fixed system. The constructor registers
 * the presenter on the view, so the view keeps a link back to it. AddShop and EditShop only open
 * the view. EditShop first builds a ShopViewEntity from a stored Sys_shop and decrypts its secret
 * fields. OnSave takes an edited entity, stamps it with the fixed system id, name and image, and
 * has the service check it. It then either writes the entity and signals success, or signals
 * failure.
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
    internal class ShopBeiKePresenter : IShopBeiKePresenter
    {
        private IShopBeiKeView _shopBeiKeView = null;
        private IShopBeiKeService _shopBeiKeService = null;

        public ShopBeiKePresenter(IShopBeiKeView shopBeiKeView, IShopBeiKeService shopBeiKeService)
        {
            this._shopBeiKeView = shopBeiKeView;
            // This must run after the view field is assigned, and it needs a non-null view.
            // Without it the view has no link back to this presenter.
            this._shopBeiKeView.Presenter = this;
            _shopBeiKeService = shopBeiKeService;
        }

        /// <summary>
        /// 添加店铺
        /// </summary>
        public bool AddShop()
        {
            return this._shopBeiKeView.ShowViewForAddShop();
        }

        /// <summary>
        /// 编辑店铺
        /// </summary>
        public bool EditShop(Sys_shop shop)
        {
            // Expects a non-null shop, since its properties are read directly. AppSecret, SsPwd
            // and AuthCode are decrypted only when non-empty, so a null or empty stored value
            // reaches the view unchanged. AwsSecret is copied without decryption.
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
            // The system name is a fixed string here. SysId and the image still follow shop.Sysid.
            viewEntity.SysName = "贝壳优品";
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

            return this._shopBeiKeView.ShowViewForEditShop(viewEntity);
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;

            // Id, name and image are forced to this presenter's fixed system, 47, overwriting
            // whatever the view set. OrderState and OrderVerNum are reset to 1 on every save.
            viewEntity.SysId = 47;
            viewEntity.SysName = "贝壳优品";
            viewEntity.SysImg = Tool.ToolServer.GetSysImg(47);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;


            // A null or empty result means the entity passed the check. Any other text takes the
            // failure branch, and nothing is written.
            string strError = this._shopBeiKeService.CheckShop(viewEntity);

            if (!string.IsNullOrEmpty(strError))
            {
                this._shopBeiKeView.OnSaveFail(viewEntity);
            }
            else
            {
                // Runs only when the check returned nothing. The success callback fires after the
                // write call returns.
                this._shopBeiKeService.InserOrUpdateShop(viewEntity);
                this._shopBeiKeView.OnSaveSuc();
            }
        }
    }
}
