/*
 * Presents adding and editing shops for one platform and adds token handling and an access check
 * on top of that. The constructor stores the view and the service and then registers itself as the
 * view's Presenter. EditShop turns a stored Sys_shop into a decrypted ShopViewEntity for the view.
 * OnSave stamps fixed platform values and then validates and persists the entity through the
 * service. The token methods hand straight off to the service. IsAuto goes directly to the
 * platform client with shared app credentials to see whether a shop id can be queried.
 */
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.ELM;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using ELMSDK.Common;
using ELMSDK.Request;
using ELMSDK.Response;


namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopELMPresenter : IShopELMPresenter
    {
        IShopELMView _shopELMView = null;
        IShopELMService _shopELMService = null;
        public ShopELMPresenter(IShopELMView shopELMView, IShopELMService IShopELMService)
        {
            this._shopELMView = shopELMView;   
            this._shopELMService = IShopELMService;
            // Registration comes after both fields are assigned, so once the view holds this
            // presenter the service is already in place.
            this._shopELMView.Presenter = this;
        }

        public bool AddShop()
        {
            return _shopELMView.ShowViewForAddShop();
        }
        /// <summary>
        /// Each of the three encrypted fields is decrypted only when non-empty, so missing values
        /// stay null or empty. SysId and the image follow the stored row, and the display name is
        /// fixed.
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
            viewEntity.SysName = "饿了么";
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

            return _shopELMView.ShowViewForEditShop(viewEntity);
        }


        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            // SysId is forced to 63 before the image lookup reads it back, so the image always
            // matches the stamped id; OrderState on and OrderVerNum 1 are applied on every save.
            viewEntity.SysId = 63;
            viewEntity.SysName = "饿了么";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(viewEntity.SysId);
            viewEntity.OrderState = (int)Common.Enums.OnOrOff.ON;
            viewEntity.OrderVerNum = 1;

            // An empty or null message counts as valid; any text sends the entity back to the view
            // through OnSaveFail with no write.
            string msg =_shopELMService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))
            {
                _shopELMView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopELMService.InserOrUpdateShop(viewEntity);
                _shopELMView.OnSaveSuc();
            }
        }

        /// <summary>
        /// GetServerToken, the refresh method, CheckAuthCode and CreateToken pass through to the
        /// service unchanged; the presenter adds no logic of its own.
        /// </summary>
        public string GetServerToken(Sys_shop shop)
        {
            return _shopELMService.GetServerToken(shop);
        }

        /// <summary>
        /// 刷新token
        /// </summary>
        public bool elmPopAuthTokenRefresh(Sys_shop shop)
        {
            return _shopELMService.elmPopAuthTokenRefresh(shop);
        }

        public bool CheckAuthCode(string token)
        {
            return _shopELMService.CheckAuthCode(token);
        }

        /// <summary>
        /// Because shop is passed by ref, the service may replace the caller's entity. Error is an
        /// out parameter, so the service must assign it before returning.
        /// </summary>
        public bool CreateToken(ref ShopViewEntity shop, out string error)
        {
            return _shopELMService.CreateToken(ref shop,out error);
        }

        /// <summary>
        /// The request is built from the shared ELMInfo credentials, with no per-shop token and an
        /// empty fourth argument. It returns false when no response comes back or when ErrNo is
        /// above zero, and true otherwise.
        /// </summary>
        public bool IsAuto(string shopId)
        {
            // 设置饿了么配置信息
            DefaultELMClientExtend client = new DefaultELMClientExtend(ELMInfo.RequestURL, ELMInfo.AppKey, ELMInfo.AppSecret, "");
            ShopStatusGetRequest req = new ShopStatusGetRequest();
            req.BaiduShopId = shopId;
            ShopStatusGetResponse rsp = client.Execute<ShopStatusGetResponse>(req);
            if (rsp == null)
            {
                return false;
            }
            // 判断接连上饿了么是否有权限权限校验
            if (rsp != null && rsp.Body.ErrNo > 0)
            {
                return false;
            }

            return true;
        }
    }
}
