/*
 * Checks a KS shop's settings before it is saved, and wraps the token, merchant and authorization
 * calls that the shop screen uses. CheckShop runs the base class's CheckDefault first and stops if
 * it returns an error. Otherwise CheckKSShop asks the platform's service-market API about the
 * subscription for shop.AppKey, using shop.AuthCode as the access token. A live subscription
 * writes OrderState, OrderVer and OrderDeadLine onto the shop entity, so the entity serves as both
 * input and output. Token refresh, merchant lookup and token creation go straight to
 * APIKSOrderService, while CheckAuthCode tests a token with a one-row order query.
 */
using System;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.BaseService;
using Renrafen.CommonUtil;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Engine;
using Renrafen;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.ToolServer.KS;
using Renrafen.ToolBox.Business.Service.Cache;
using KSSDK.Common;
using KSSDK.Request;
using KSSDK.Response;
using KSSDK;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// CheckDefault comes from ShopService, whose constructor receives the shop DAO passed in here.
    /// </summary>
    internal class ShopKSService : Renrafen.ToolBox.Service.ShopService, IService.Shop.IShopKSService
    {
        public ShopKSService(Renrafen.ToolBox.IDao.IShopSetDao shopSetDao)
            : base(shopSetDao)
        { }

        public string CheckShop(ViewEntity.ShopViewEntity shop)
        {
            //校验界面上通用的项目
            string errorInfo = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                return errorInfo;
            }
            //校验店铺本身
            errorInfo = CheckKSShop(shop);
            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            // The message is attached with no property name only when GetError reports no error
            // yet, so an error already bound to a specific field is not replaced by a generic one.
            if (!string.IsNullOrEmpty(errorInfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorInfo, null);
            }
            return errorInfo;
        }

        public string GetServerToken(DbEntity.Sys_shop shop)
        {
            return APIKSOrderService.GetServerToken(shop);
        }

        public bool ksPopAuthTokenRefresh(Sys_shop shop)
        {
            return APIKSOrderService.ksPopAuthTokenRefresh(shop, true);
        }

        public bool CheckAuthCode(string token)
        {
            // The client uses the app-wide KSAppInfo credentials, with the token under test as the
            // access token.
            DefaultKSClientExtend ksService = new DefaultKSClientExtend(KSAppInfo.ReqURL, KSAppInfo.AppKey, KSAppInfo.AppSecret, token, KSAppInfo.SignSecret);
            // This query only checks whether the token is accepted. A one-minute window and a page
            // size of 1 keep the response small, and the returned orders are ignored.
            OpenOrderCursorListRequest request = new OpenOrderCursorListRequest();
            request.beginTime = DateTime.Now.AddMinutes(-1);
            request.endTime = DateTime.Now;
            request.pageSize = "1";
            request.orderViewStatus = "1";
            OpenOrderCursorListResponse res = ksService.ExecuteWithRetryTime<OpenOrderCursorListResponse>(request);
            // Only result == 1 counts as a valid token; a null response or any other result code
            // returns false.
            if (res != null && res.result == 1)
            {
                return true;
            }
            return false;
        }

        public bool GetMerchantMessage(string token, out string name, out string sellerId, out string openId)
        {
            return APIKSOrderService.GetMerchantMessage(token, out name, out sellerId, out openId);
        }

        public bool CreateToken(ref ShopViewEntity shop, out string error)
        {
            // The shop is passed by ref, so the callee may replace the entity the caller holds.
            return APIKSOrderService.GetTokenMessage(ref shop, out error);
        }

        #region private
        private string CheckKSShop(ViewEntity.ShopViewEntity shop)
        {
            string errorInfo = string.Empty;
            if (errorInfo.Length < 1)
            {
                errorInfo = CheckksApp(shop);
            }
            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            if (!string.IsNullOrEmpty(errorInfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorInfo, null);
            }
            return errorInfo;
        }

        private string CheckksApp(ViewEntity.ShopViewEntity shop)
        {
            string errorinfo = string.Empty;
            OpenServiceMarketBuyerServiceInfoRequest request = new OpenServiceMarketBuyerServiceInfoRequest();
            // The buyer is identified by shop.AppKey, and the call is made with shop.AuthCode as
            // the access token.
            request.buyerOpenId = shop.AppKey;
            DefaultKSClientExtend ksService = new DefaultKSClientExtend(KSAppInfo.ReqURL, KSAppInfo.AppKey, KSAppInfo.AppSecret, shop.AuthCode, KSAppInfo.SignSecret);
            OpenServiceMarketBuyerServiceInfoResponse res = ksService.Execute<OpenServiceMarketBuyerServiceInfoResponse>(request);
            if (res != null && res.result == 1 && res.Data != null)
            {
                // An empty endTime is handled by the fixed-cutoff branch below, the same way as a
                // failed call.
                if (!string.IsNullOrEmpty(res.Data.endTime))
                {
                    DateTime endTime = GetTime(res.Data.endTime);
                    // A timestamp that falls in the epoch year, such as "0", leaves the order
                    // fields and the error message both unset.
                    if (!endTime.ToString("yyyy").Contains("1970"))
                    {
                        shop.OrderState = 1;
                        shop.OrderVer = !string.IsNullOrEmpty(res.Data.packageName) ? res.Data.packageName : "标准版";
                        // Adding one day and removing one second moves the deadline to the end of
                        // the day: an end time of 00:00:00 becomes 23:59:59 of the same day.
                        shop.OrderDeadLine = endTime.AddDays(1).AddSeconds(-1);
                    }
                }
                else
                {
                    // Up to a cutoff fixed in the code, a shop with no end time is still accepted
                    // on the standard version, with the cutoff as its deadline. After the cutoff,
                    // the not-subscribed message is returned instead.
                    if (DateTime.Now <= new DateTime(2021, 4, 30, 23, 59, 59))
                    {
                        shop.OrderState = 1;
                        shop.OrderVer = "标准版";
                        shop.OrderDeadLine = new DateTime(2021, 4, 30, 23, 59, 59);
                    }
                    else
                    {
                        errorinfo = "该星禾账号未订购星禾助手快手小店服务或订购的服务已过期" + Environment.NewLine + "请先订购星禾助手快手小店服务";
                    }
                }
            }
            else
            {
                // The same cutoff rule applies when the call returns null, a result other than 1,
                // or no Data.
                if (DateTime.Now <= new DateTime(2021, 4, 30, 23, 59, 59))
                {
                    shop.OrderState = 1;
                    shop.OrderVer = "标准版";
                    shop.OrderDeadLine = new DateTime(2021, 4, 30, 23, 59, 59);
                }
                else
                {
                    errorinfo = "该星禾账号未订购星禾助手快手小店服务或订购的服务已过期" + Environment.NewLine + "请先订购星禾助手快手小店服务";
                }
            }
            return errorinfo;
        }

        private DateTime GetTime(string timeStamp)
        {
            // This is the epoch start, converted to local time through the current time zone.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending four zeros multiplies a millisecond timestamp by 10,000, turning it into
            // 100-ns ticks. For example, "1000" becomes 10,000,000 ticks, which is one second. A
            // non-numeric string makes long.Parse throw.
            long mtime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(mtime);
            return dateTimeStart.Add(toNow);
        }

        /// <summary>
        /// 登录域名
        /// </summary>
        private string LoginDomainName
        {
            get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
        }
        /// <summary>
        /// Current time corrected by the clock offset held in DefaultIxvonexClient.TIME_SPAN; if
        /// reading it throws, the local clock is used.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime now = DateTime.Now;
                try
                {
                    now = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }
        private string KSServiceCode
        {
            get { return "KSDD"; }
        }
        #endregion
    }
}
