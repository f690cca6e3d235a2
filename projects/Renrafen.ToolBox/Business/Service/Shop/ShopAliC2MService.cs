/*
 * Validates a shop entered for the AliC2M platform and looks up stored shops under system id 51.
 * CheckShop runs the shared CheckDefault first and stops at its message. Otherwise CheckAliC2MShop
 * requires an auth code and then requires shop.W2_expires_in to lie in the future. A failing check
 * returns a non-empty message and records it on the shop through SetErrInfo, with a field name
 * where one applies. The two GetNewOrderInfo overloads query the Ixvonex expiry API for the shop's
 * subscription and write its deadline, version and state onto the shop.
 */
using System;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Business.IService.Shop;
using Ixvonex.Api;
using Renrafen.CommonUtil;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.ToolBox.Service.Cache;
using RenrafenDataUtil;
using DalreTro.Domain.AppExpireGet;


namespace Renrafen.ToolBox.Business.Service.Shop
{
    internal class ShopAliC2MService : ShopService, IShopAliC2MService
    {
        private IShopSetDao _shopSetDao;

        public ShopAliC2MService(IShopSetDao shopSetDao)
            :base(shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }

        /// <summary>
        /// Returns an empty string when every check passes, otherwise the first failing message.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            //验证用户输入的合法性
            string msg = CheckDefault(shop);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            //验证授权码有效性
            return CheckAliC2MShop(shop);
        }

        public Sys_shop GetShopBySysIdAndAcount(string acount)
        {
            // Passes the fixed system id 51 together with the account, so the lookup is scoped to
            // that id.
            return _shopSetDao.GetShopBySysIdAndAcount(51, acount);
        }

        private string CheckAliC2MShop(ShopViewEntity shop)
        {
            string msg = string.Empty;
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                msg = "请获取并填写授权码";
                shop.SetErrInfo(msg, "AuthCode");
                return msg;
            }
            //校验阿里巴巴店铺是否正确
            msg = CheckAliC2MShopApp(shop);
            object temp;
            // The message is attached as a general error only when the inner check has not already
            // recorded one, so the AuthCode field error set there is kept.
            if (!string.IsNullOrEmpty(msg) && string.IsNullOrEmpty(shop.GetError(out temp)))
            {
                shop.SetErrInfo(msg, null);
            }
            return msg;
        }

        private string CheckAliC2MShopApp(ShopViewEntity shop)
        {
            string msg = string.Empty;
            var dbShop = new Sys_shop();
            dbShop.Appkey = shop.AppKey;
            dbShop.Appsecret = shop.AppSecret;


            bool isExpire3 = false;
            // The check passes only when local now is strictly earlier than W2_expires_in. An
            // equal or earlier value rejects the auth code with a field error on AuthCode.
            if (DateTime.Now < shop.W2_expires_in)
            {
                isExpire3 = true;
            }
            if (!isExpire3)
            {
                msg = "授权码不正确，请重新获取授权码";
                shop.SetErrInfo(msg, "AuthCode");
                return msg;
            }
            else
            {
                return msg;
            };
        }

        /// <summary>
        /// Queries the expiry API once for orders ending at endTime, signed with the shop's app key
        /// and secret and sent with the auth code. A null response, missing status, code other than
        /// 200 or empty response list sets isError and returns false. Entries with a null result or
        /// an error code are logged, flagged and skipped. The first usable entry decides the
        /// result: no order items gives false with isError cleared, otherwise true if any item is
        /// in status B, S or P. Exceptions are logged and give false.
        /// </summary>
        private bool GetNewOrderInfo(ShopViewEntity shop, DateTime endTime, out bool isError)
        {
            isError = false;
            try
            {
                DefaultIxvonexClient client = new DefaultIxvonexClient(IxvonexAppInfo.RequestUrl, IxvonexAppInfo.GetAliAppKey(shop.AppKey), IxvonexAppInfo.GetAliSeckey(shop.AppSecret), "YOUR_CLIENT_PASSWORD");
                if (client == null)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴店订购信息失败（" + shop.Acount + "）");
                    return false;
                }
                AppExpireGetRequest request = new AppExpireGetRequest();
                request.AppKey = IxvonexAppInfo.GetAliAppKey(shop.AppKey);
                request.GmtServiceEnd = endTime;
                request.MemberId = shop.Acount;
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

                AppExpireResponse item = null;
                for (int i = 0; i < response.Responses.Count; i++)
                {
                    item = response.Responses[i];
                    if (item.Result == null)
                    {
                        isError = true;
                        Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，Result对象为空");
                        continue;
                    }
                    if (!string.IsNullOrEmpty(item.Result.ErrorCode))
                    {
                        isError = true;
                        Log.WriteLog("获取阿里巴巴订购信息出现错误，" + response.Body);
                        continue;
                    }

                    if (item.Result.ISVOrderItemDtos == null || item.Result.ISVOrderItemDtos.Count <= 0)
                    {
                        isError = false;
                        return false;
                    }
                    var orderItems = item.Result.ISVOrderItemDtos;
                    if (orderItems == null || orderItems.Count <= 0)
                    {
                        isError = false;
                        return false;
                    }
                    bool isBuy = false;
                    for (int j = 0; j < orderItems.Count; j++)
                    {
                        // Each matching item overwrites the deadline, version and state, so the
                        // last matching item in the list decides them.
                        if (orderItems[j].BizStatus == "B" || orderItems[j].BizStatus == "S"
                            || orderItems[j].BizStatus == "P")
                        {
                            isBuy = true;
                            // Only the first 17 characters are parsed, as yyyyMMddHHmmssfff. A
                            // shorter or differently formatted value throws, and the catch below
                            // turns that into false.
                            shop.OrderDeadLine = DateTime.ParseExact(orderItems[j].GmtServiceEnd.Substring(0, 17),
                                "yyyyMMddHHmmssfff", null);
                            shop.OrderVer = "基础版";
                            shop.OrderVerNum = 1;
                            var result = shop.OrderDeadLine - DateTime.Now;
                            // More than 3 days left gives state 1, more than 0 up to 3 days gives
                            // 2, and none left gives 0. For example, 2.5 days left gives 2 and
                            // exactly 3.0 also gives 2.
                            if (result.TotalDays > 3)
                            {
                                shop.OrderState = 1;
                            }
                            else if (result.TotalDays > 0)
                            {
                                shop.OrderState = 2;
                            }
                            else
                            {
                                shop.OrderState = 0;
                            }
                        }
                    }
                    return isBuy;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取阿里巴巴订购信息失败", ex);
            }
            return false;
        }

        /// <summary>
        /// Probes end times from 13 months ahead back towards now. Each step goes back a month and
        /// forward two days, about 28 days net, so there are at most roughly 14 queries. It returns
        /// true on the first purchase and stops with false on an error. A clean empty answer moves
        /// on to the next earlier time.
        /// </summary>
        private bool GetNewOrderInfo(ShopViewEntity shop)
        {
            bool isBuy = false;
            bool isError = false;
            for (DateTime time = DateTime.Now.AddMonths(13); time > DateTime.Now;
                time = time.AddMonths(-1).AddDays(2))
            {
                isBuy = GetNewOrderInfo(shop, time, out isError);
                if (isBuy)
                {
                    return true;
                }
                if (isError)
                {
                    break;
                }
            }
            return false;
        }
    }
}
