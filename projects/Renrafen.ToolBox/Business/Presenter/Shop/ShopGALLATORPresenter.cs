/*
 * Manages adding and editing shops for one platform and adds token handling and an order-list
 * access probe. The constructor stores the view and the service and then sets itself as the view's
 * Presenter. EditShop maps a stored Sys_shop to a ShopViewEntity, decrypting its encrypted fields,
 * for the edit view. OnSave stamps the platform id from GALLATORInfo, validates through the
 * service, and then persists or reports failure. The token and auth-code methods hand straight off
 * to the service. IsAuto calls the platform client directly.
 */
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.GALLATOR;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using ELVIVEL.Common;
using ELVIVEL.Request;
using ELVIVEL.Response;
using System;
using System.Linq;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopGALLATORPresenter : IShopGALLATORPresenter
    {
        IShopGALLATORView _shopGALLATORView = null;
        IShopGALLATORService _shopGALLATORService = null;
        public ShopGALLATORPresenter(IShopGALLATORView shopKSView, IShopGALLATORService IShopKSService)
        {
            this._shopGALLATORView = shopKSView;
            this._shopGALLATORService = IShopKSService;
            // Registration comes last, so both fields are already set when the view first gets
            // this presenter.
            this._shopGALLATORView.Presenter = this;
        }

        public bool AddShop()
        {
            return _shopGALLATORView.ShowViewForAddShop();
        }
        /// <summary>
        /// AppSecret, SsPwd and AuthCode are decrypted only when non-empty. SysId and the image
        /// come from the stored row, not from GALLATORInfo, so an edit shows whatever id was saved.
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
            viewEntity.SysName = "美团团好货";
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

            return _shopGALLATORView.ShowViewForEditShop(viewEntity);
        }

        /// <summary>
        /// A null entity is ignored. The platform id comes from GALLATORInfo.SysId rather than a
        /// literal, and the image is looked up from it after assignment.
        /// </summary>
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            viewEntity.SysId = GALLATORInfo.SysId;
            viewEntity.SysName = "美团团好货";
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(viewEntity.SysId);
            // Order settings are reset on every save: the state is switched on and the version
            // number goes back to 1.
            viewEntity.OrderState = (int)Common.Enums.OnOrOff.ON;
            viewEntity.OrderVerNum = 1;

            // A non-empty message stops the save and returns the entity to the view. Only an empty
            // or null message leads to InserOrUpdateShop and then OnSaveSuc.
            string msg = _shopGALLATORService.CheckShop(viewEntity);
            if (!string.IsNullOrEmpty(msg))
            {
                _shopGALLATORView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopGALLATORService.InserOrUpdateShop(viewEntity);
                _shopGALLATORView.OnSaveSuc();
            }
        }

        /// <summary>
        /// This method and the next three pass their arguments straight to the service.
        /// CheckAuthCode here also takes a poi id alongside the token.
        /// </summary>
        public string GetServerToken(Sys_shop shop)
        {
            return _shopGALLATORService.GetServerToken(shop);
        }

        public bool gallatorPopAuthTokenRefresh(Sys_shop shop)
        {
            return _shopGALLATORService.gallatorPopAuthTokenRefresh(shop);
        }

        public bool CheckAuthCode(string token,string poi_id)
        {
            return _shopGALLATORService.CheckAuthCode(token, poi_id);
        }

        /// <summary>
        /// Because the entity is passed by ref, the service can replace the caller's reference. The
        /// out error is always assigned by the callee.
        /// </summary>
        public bool CreateToken(ref ShopViewEntity shop, out string error)
        {
            return _shopGALLATORService.CreateToken(ref shop,out error);
        }

        /// <summary>
        /// Checks API access for one poi id by requesting orders in the last second under the
        /// shared GALLATORInfo app credentials; no shop token is passed.
        /// </summary>
        public bool IsAuto(string poiid)
        {
            // 设置美团团好货配置信息
            DefaultGALLATORClientExtend client = new DefaultGALLATORClientExtend(GALLATORInfo.RequestURL, GALLATORInfo.AppKey, GALLATORInfo.AppSecret, "");
            OrderListRequest req = new OrderListRequest();
            req.PoiId = poiid;
            // The start is UTC now minus one second, counted as seconds since the Unix epoch, and
            // converted through DataConvert.ToLong. For example, at 500.25 seconds after the epoch
            // the start is 499.25 before conversion and the end is about 500.25.
            req.StartTime = Renrafen.CommonUtil.DataConvert.ToLong((DateTime.UtcNow.AddSeconds(-1) - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            // UtcNow is read a second time, so the end can be a little more than one second after
            // the start.
            req.EndTime = Renrafen.CommonUtil.DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            OrderListResponse rsp = client.ExecuteYZG<OrderListResponse>( req);
            if (rsp == null)
            {
                return false;
            }
            // 判断接连上美团团好货是否有权限权限校验
            if (rsp != null && rsp.Body.Contains("权限"))
            {
                return false;
            }
            return true;
        }
    }
}
