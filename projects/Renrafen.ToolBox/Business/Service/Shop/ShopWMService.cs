/*
 * Validates shops managed through this platform and looks up stored shops by account. CheckShop
 * runs the base-class checks and then requires an authorization code. It accepts the shop only
 * while its stored token expiry is still in the future. A separate pair of private methods asks
 * the Ixvonex API for the app's subscription record. They try a series of end times from thirteen
 * months ahead back to now, and copy the deadline, version and order state of matching orders onto
 * the shop.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Ixvonex.Api;
using Renrafen.ToolBox.Business.Service.Cache;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Service;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopWMService : ShopService, IShopWMService
    {
        /// <summary>
        /// Kept alongside the base class so this class can run its own DAO queries.
        /// </summary>
        IShopSetDao _shopSetDao;
        public ShopWMService(IShopSetDao shopSetDao)
            :base(shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }

        public string CheckShop(ViewEntity.ShopViewEntity shop)
        {
            string result = CheckDefault(shop);
            if (!string.IsNullOrEmpty(result))
                return result;

            return CheckWMShop(shop);
        }

        /// <summary>
        /// 按账号获取微盟店铺
        /// </summary>
        /// <param name="acount">店铺账号</param>
        public Sys_shop GetShopBySysIdAndAcount(string acount)
        {
            // For an enum, GetHashCode yields its underlying value, so this passes the platform's
            // numeric system id to the query.
            return _shopSetDao.GetShopBySysIdAndAcount(shopSysDic.通过微盟管理.GetHashCode(), acount);
        }


        /// <summary>
        /// Returns an empty string when the shop passes. A message is recorded on the shop as a
        /// general error only if no field-specific error was set first.
        /// </summary>
        string CheckWMShop(ViewEntity.ShopViewEntity shop)
        {
            string result = string.Empty;

            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                result = "请获取并填写授权码";
                shop.SetErrInfo(result, "AuthCode");
                return result;
            }

            result = CheckWMShopApp(shop);

            object test;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out test)))
                shop.SetErrInfo(result);

            return result;
        }

        string CheckWMShopApp(ViewEntity.ShopViewEntity shop)
        {
            string result = string.Empty;

            Sys_shop model = new Sys_shop();
            model.Appkey = shop.AppKey;
            model.Appsecret = shop.AppSecret;

            bool authIsOk = false;
            // The check rests only on the stored token expiry, which must be strictly later than
            // the local clock. Otherwise the authorization code is reported as wrong against the
            // AuthCode field.
            if (DateTime.Now < shop.W2_expires_in)
            {
                authIsOk = true;
            }

            if (!authIsOk)
            {
                result = "授权码不正确，请重新获取授权码";
                shop.SetErrInfo(result, "AuthCode");
                return result;
            }

            return result;
        }

        /// <summary>
        /// Returns true when a matching order is found, and fills the shop from it. isError tells
        /// the caller whether to stop retrying. It is true for missing or failed responses. It is
        /// false when the query worked but found no orders for this end time, or when an exception
        /// was caught.
        /// </summary>
        private bool GetNewOrderInfo(ViewEntity.ShopViewEntity shop, DateTime endTime, out bool isError)
        {
            isError = false;
            try
            {
                DefaultIxvonexClient client = new DefaultIxvonexClient(IxvonexAppInfo.RequestUrl,
                   IxvonexAppInfo.GetAliAppKey(shop.AppKey), IxvonexAppInfo.GetAliSeckey(shop.AppSecret),
                   "YOUR_ACCESS_TOKEN");

                if (client == null)
                {
                    isError = true;
                    Log.WriteLog("获取微盟店订购信息失败（" + shop.Acount + "）");
                    return false;
                }

                // The app key goes through the same conversion as the client key. The shop account
                // is the member whose subscription is checked up to endTime.
                AppExpireGetRequest request = new AppExpireGetRequest();
                request.AppKey = IxvonexAppInfo.GetAliAppKey(shop.AppKey);
                request.GmtServiceEnd = endTime;//订购信息到期时间
                request.MemberId = shop.Acount;//要校验订购信息的会员账号

                // The shop's authorization code is sent with the request.
                AppExpireGetResponse response = client.Execute(request, shop.AuthCode);

                if (response == null)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，接口返回了空引用");
                    return false;
                }

                if (response.Status == null)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，接口返回了空状态");
                    return false;
                }

                // Any status code other than "200" is logged with the raw body and stops the
                // caller's search.
                if (!response.Status.Code.Equals("200"))
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息错误，" + response.Body);
                    return false;
                }

                if (response.Responses == null || response.Responses.Count <= 0)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，响应对象为空");
                    return false;
                }

                DalreTro.Domain.AppExpireGet.AppExpireResponse resp = null;
                // Entries with no result or with an error code are logged and skipped, and isError
                // stays true. The first entry that gets past those checks decides the outcome, and
                // later entries are not examined.
                for (int i = 0; i < response.Responses.Count; i++)
                {
                    resp = response.Responses[i];
                    if (resp.Result == null)
                    {
                        isError = true;
                        Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，Result对象为空");
                        continue;
                    }

                    if (!string.IsNullOrEmpty(resp.Result.ErrorCode))
                    {
                        isError = true;
                        Log.WriteLog("获取阿里巴巴订购信息出现错误，" + response.Body);
                        continue;
                    }

                    // An entry with no order items is not an error. isError stays false so the
                    // caller can try an earlier end time.
                    if (resp.Result.ISVOrderItemDtos == null || resp.Result.ISVOrderItemDtos.Count <= 0)
                    {
                        isError = false;
                        return false;
                    }
                    List<DalreTro.Domain.AppExpireGet.ISVOrderItemDto> orders = resp.Result.ISVOrderItemDtos;
                    if (orders == null || orders.Count <= 0)
                    {
                        isError = false;
                        return false;
                    }

                    bool hasOrder = false;
                    for (int j = 0; j < orders.Count; j++)
                    {
                        // Only items with status B, S or P count. Each such item overwrites the
                        // deadline, so the last one in the list wins.
                        if (orders[j].BizStatus == "B" || orders[j].BizStatus == "S" || orders[j].BizStatus == "P")
                        {
                            hasOrder = true;
                            // The first 17 characters are read as year through milliseconds. A
                            // shorter value throws, which the outer catch logs, so the method
                            // returns false with isError still false.
                            shop.OrderDeadLine = DateTime.ParseExact(orders[j].GmtServiceEnd.Substring(0, 17), "yyyyMMddHHmmssfff", null);
                            shop.OrderVer = "基础版";
                            shop.OrderVerNum = 1;

                            TimeSpan ts = shop.OrderDeadLine - DateTime.Now;
                            // For example, 2.5 days left gives state 2, 10 days gives 1, and a
                            // deadline already past gives 0.
                            if (ts.TotalDays > 3)
                            {
                                shop.OrderState = 1;
                            }
                            else if (ts.TotalDays > 0)
                            {
                                shop.OrderState = 2;
                            }
                            else
                            {
                                shop.OrderState = 0;
                            }
                        }
                    }

                    return hasOrder;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取阿里巴巴订购信息失败", ex);
            }

            // Also reached when every entry was skipped, in which case isError is still true.
            return false;
        }

        private bool GetNewOrderInfo(ViewEntity.ShopViewEntity shop)
        {
            bool result = false;
            bool isError = false;
            // The first end time is 13 months ahead. Each step goes back one month and then
            // forward two days, so the loop makes about 14 or 15 calls before the end time is no
            // longer ahead of now. It returns true at the first hit and stops as soon as a call
            // reports isError.
            for (DateTime after = DateTime.Now.AddMonths(13); after > DateTime.Now; after = after.AddMonths(-1).AddDays(2))
            {
                result = GetNewOrderInfo(shop, after, out isError);
                if (result)
                    return true;
                if (isError)
                    break;
            }

            return false;
        }
    }
}
