/*
 * Calls the ZZPT order API (ship, detail and list) for a stored shop. Each public method loads the
 * shop by id. If the shop has no auth code or a deadline that has passed, the method asks
 * IShopZZPTPresenter.EditShop to renew it, then re-enters itself so the shop is reloaded and
 * checked again. With usable credentials, it decrypts the auth code into request.UserId and
 * decrypts the app secret. It then sends the request through a ZZPTSDK client pointed at the
 * shop's Shopshowurl.
 */
using System;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.ZZPT;
using Renrafen.ToolBox.IDao;
using CommonUtil = Renrafen.CommonUtil.Common;
using Renrafen.ToolBox.Business.Service.ToolServer.ZZPT;
using ZZPTSDK;
using ZZPTSDK.request;
using ZZPTSDK.response;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.ZZPT
{
    /// <summary>
    /// ZZPT订单Service
    /// </summary>
    internal class APIZZPTOrderService : IAPIZZPTOrderService, Common.IServiceBase
    {
        #region Private Field

        /// <summary>
        /// Gets or sets the shop set dao.
        /// 店铺Dao
        /// </summary>
        private static IShopSetDao _shopSetDao;

        /// <summary>
        /// Resolves the DAO on first use and caches it in a static field that every instance
        /// shares, then loads the shop row for the id.
        /// </summary>
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }

        #endregion
        /// <summary>
        /// 发货接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderLogisticsShipResponse OrderDeliver(OrderLogisticsShipRequest request, int shopId)
        {
            var shop = GetShopById(shopId);
            // && binds tighter than ||, so renewal runs when Authcode is empty, or when a deadline
            // is set and has passed. A default DateTime formats as 0001-01-01 and counts as no
            // deadline. For example, yesterday's deadline triggers renewal, while a default one
            // never does.
            if (string.IsNullOrEmpty(shop.Authcode) || shop.OrderDeadLine.ToString("yyyy-MM-dd") != "0001-01-01" && shop.OrderDeadLine <= DateTime.Now)
            {
                var isGetSessionKeySuccess = ReGetAuthCode(shop);
                if (isGetSessionKeySuccess)
                {
                    // Re-entry reloads the shop through the DAO and repeats the check, so the
                    // request is built from the shop as stored after renewal.
                    return this.OrderDeliver(request, shopId); //重新获取后，继续调用此方法
                }
                else
                {
                    // When renewal fails, a new response with code "100" and a failure message is
                    // returned, and the API is not called.
                    var response = new OrderLogisticsShipResponse();
                    response.Code = "100";
                    response.Msg = "订购失败！";
                    return response;    //返回异常
                }
            }
            // Authcode and Appsecret are stored encrypted and are decrypted just before use. The
            // auth code becomes the request's UserId, and the secret goes to Execute.
            request.UserId = RijndaelCrypt.DecryptTo(shop.Authcode);
            var apppsecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
            var client = new ZZPTSDK.DefaultClient(shop.Shopshowurl);
            return client.Execute(request, apppsecret);
        }
        /// <summary>
        /// 订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGetResponse OrderDetailGet(OrderGetRequest request, int shopId)
        {
            // Uses the same credential check, renewal and re-entry as OrderDeliver, returning an
            // OrderGetResponse on failure.
            var shop = GetShopById(shopId);
            if (string.IsNullOrEmpty(shop.Authcode) || shop.OrderDeadLine.ToString("yyyy-MM-dd") != "0001-01-01" && shop.OrderDeadLine <= DateTime.Now)
            {
                var isGetSessionKeySuccess = ReGetAuthCode(shop);
                if (isGetSessionKeySuccess)
                {
                    return this.OrderDetailGet(request, shopId); //重新获取后，继续调用此方法
                }
                else
                {
                    var response = new OrderGetResponse();
                    response.Code = "100";
                    response.Msg = "订购失败！";
                    return response;    //返回异常
                }
            }
            request.UserId = RijndaelCrypt.DecryptTo(shop.Authcode);
            var apppsecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
            var client = new ZZPTSDK.DefaultClient(shop.Shopshowurl);
            return client.Execute(request, apppsecret);
        }


        /// <summary>
        /// Uses the same credential check, renewal and re-entry as OrderDeliver. Only the request
        /// and response types differ.
        /// </summary>
        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            var shop = GetShopById(shopId);
            if (string.IsNullOrEmpty(shop.Authcode) || shop.OrderDeadLine.ToString("yyyy-MM-dd") != "0001-01-01" && shop.OrderDeadLine <= DateTime.Now)
            {
                var isGetSessionKeySuccess = ReGetAuthCode(shop);
                if (isGetSessionKeySuccess)
                {
                    return this.OrderListGet(request, shopId); //重新获取后，继续调用此方法
                }
                else
                {
                    var response = new OrdersGetResponse();
                    response.Code = "100";
                    response.Msg = "订购失败！";
                    return response;    //返回异常
                }
            }
            request.UserId = RijndaelCrypt.DecryptTo(shop.Authcode);
            var apppsecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
            var client = new ZZPTSDK.DefaultClient(shop.Shopshowurl);
            return client.Execute(request, apppsecret);
        }


        //将时间转换为时间戳
        private String DateTimeToStamp(System.DateTime time)
        {
            // The Unspecified 1970-01-01 is treated as UTC and converted to local time, so
            // subtracting it from a local time gives Unix seconds. For example, at UTC+8, local
            // 1970-01-01 08:00:10 yields "10".
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number instead of
            // truncating them.
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        public DateTime TaobaoTime
        {
            get
            {
                DateTime _tabaoTime = DateTime.Now;
                try
                {
                    // Local clock adjusted by DefaultIxvonexClient.TIME_SPAN. If reading it
                    // throws, the message is logged and the unadjusted local time is used.
                    _tabaoTime = System.DateTime.Now - global::Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    _tabaoTime = System.DateTime.Now;
                }
                return _tabaoTime;
            }
        }


        /// <summary>
        /// Returns EditShop's result unchanged. Callers treat true as renewed credentials and
        /// re-enter.
        /// </summary>
        private static bool ReGetAuthCode(DbEntity.Sys_shop shop)
        {
            var presenter = Common.ObjectGetter.GetPresenter<IShopZZPTPresenter>();
            var editValue = presenter.EditShop(shop);  //通过Presenter调用Service修改店铺对象
            return editValue;
        }
    }
}
