/*
 * Maps a stored shop record into an editable view model and hands save requests from the view to a
 * service, for one platform. The constructor wires both directions: it keeps the view and the
 * service and sets itself as the view's Presenter, so the view can call back into OnSave. Editing
 * runs from the record through EditShop, which decrypts the stored secrets, to the view's edit
 * dialog. Saving runs from the view through OnSave to CheckShop and then InserOrUpdateShop, and
 * the view is told which outcome happened.
 */
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    /// <summary>
    /// 淘工厂店铺的Presenter
    /// </summary>
   internal class ShopAliC2MPresenter : IShopAliC2MPresenter
    {
       private IShopAliC2MView _shopAliC2MView = null;
       private IShopAliC2MService _shopAliC2MService = null;

       public ShopAliC2MPresenter(IShopAliC2MView shopAliC2MView,IShopAliC2MService shopAliC2MService)
       {
           _shopAliC2MView = shopAliC2MView;
           // Back-reference that lets the view call OnSave; because this is a plain assignment, a
           // view is bound to the last presenter constructed with it.
           _shopAliC2MView.Presenter = this;
           _shopAliC2MService = shopAliC2MService;
       }

        #region IShopAliC2MPresenter 成员

       public bool EditShop(Sys_shop shop)
       {
           ShopViewEntity viewEntity = new ShopViewEntity();
           viewEntity.Acount = shop.Username;
           viewEntity.AppKey = shop.Appkey;
           viewEntity.AppSecret = shop.Appsecret;
           // Secrets are kept encrypted in the record; a null or empty value skips DecryptTo and
           // reaches the view unchanged.
           if (!string.IsNullOrEmpty(viewEntity.AppSecret))
           {
               viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
           }
           // AwsSecret is copied as stored and is not decrypted, unlike AppSecret, AuthCode and
           // SsPwd.
           viewEntity.AwsSecret = shop.Awssecret;
           viewEntity.Remark = shop.Remark;
           viewEntity.ShopId = shop.Id;
           viewEntity.ShopName = shop.Name;
           // StateInfo always starts as an empty string when the edit view opens.
           viewEntity.StateInfo = "";
           viewEntity.SysId = shop.Sysid;
           viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
           viewEntity.SysName = "阿里淘工厂";
           viewEntity.AuthCode = shop.Authcode;
           if (!string.IsNullOrEmpty(viewEntity.AuthCode))
           {
               viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
           }
           viewEntity.SsUserName = shop.Sszgusername;
           viewEntity.SsPwd = shop.Password;
           if (!string.IsNullOrEmpty(viewEntity.SsPwd))
           {
               viewEntity.SsPwd = RijndaelCrypt.DecryptTo(viewEntity.SsPwd);
           }
            viewEntity.R2_expires_in = shop.R2_expires_in;
            viewEntity.W2_expires_in = shop.W2_expires_in;
           // The return value is whatever the view reports from its edit dialog.
           return _shopAliC2MView.ShowViewForEditShop(viewEntity);
       }

       public bool AddShop()
       {
           return _shopAliC2MView.ShowViewForAddShop();
       }

        /// <summary>
        /// 保存店铺
        /// </summary>
        /// <param name="viewEntity"></param>
       public void OnSave(ShopViewEntity viewEntity)
       {
           if (null == viewEntity)
           { return; }
           // A non-empty message from CheckShop means validation failed; the message text is not
           // passed on, the view only gets the entity back through OnSaveFail, and nothing is
           // written.
           string remsg = _shopAliC2MService.CheckShop(viewEntity);
           if (!string.IsNullOrEmpty(remsg))
           {
               _shopAliC2MView.OnSaveFail(viewEntity);
               return;
           }
           // Reached only when CheckShop returns null or empty; the entity is saved with the SysId
           // and SysName it arrived with, since this presenter sets neither before checking.
           _shopAliC2MService.InserOrUpdateShop(viewEntity);
           _shopAliC2MView.OnSaveSuc();
       }

        /// <summary>
        /// 通过系统ID和ACCOUNT获取ID
        /// </summary>
        /// <param name="acount"></param>
        /// <returns></returns>
       public DbEntity.Sys_shop GetShopBySysIdAndAcount(string acount)
       {
           // Only the account is passed on; this call takes no system id argument.
           return _shopAliC2MService.GetShopBySysIdAndAcount(acount);
       }

        #endregion
    }
}
