/*
 * Builds a JP client for a stored shop after bringing its subscription data and access token up to
 * date. GetJPClient loads the shop through GetShopById, which reloads subscription details by
 * logging in once the order deadline has passed. It then requests a new token from the authorize
 * endpoint when the stored one has expired, and hands the shop to the presenter if the token is
 * still empty or the deadline has passed. Finally it decrypts the token as the client session.
 * Both DAOs are static and fetched on first use, and each step changes and saves the same shop
 * object.
 */
using CaldeRel;
using Newtonsoft.Json;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.Service.ToolServer.JP
{
    internal static class DefaultJPClientExtendFactory
    {
        private static IShopSetDao _shopSetDao;
        private static IShopDataDao _shopDataDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (null == _shopSetDao)
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();

            Sys_shop shop = _shopSetDao.GetShopById(shopId);
            if (null == shop)
            {
                bool sucess = ReGetAuthCode(shop);
                if (sucess)
                {
                    return shop;
                }

            }
            else if (shop.OrderDeadLine <= DateTime.Now)
            {
                // DownloadOrderInfo updates this same shop instance and saves it, so the returned
                // object already carries the new deadline and state.
                DownloadOrderInfo(shop);
            }

            return shop;
        }

        public static DefaultJPClientExtend GetJPClient(int shopId)
        {
            DefaultJPClientExtend jpClient = null;
            // A non-positive id, an unknown shop or a Sysid other than 24 all yield null.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);

                if (null != shop)
                {
                    if (shop.Sysid == 24)
                    {
                        // Re-requests the token only once it has been expired for at least a
                        // minute: with an expiry of 10:00, a call at 10:00:30 keeps the token and
                        // one at 10:01 fetches a new one.
                        if (shop.W2_expires_in <= DateTime.Now.AddMinutes(-1))
                        {
                            ReGetAuthCode(shop);
                        }

                        // Checked after ReGetAuthCode because a failed authorize call leaves
                        // Authcode empty; the presenter's result is not used, and the token is
                        // read from the shop either way.
                        if (string.IsNullOrEmpty(shop.Authcode)
                                || shop.OrderDeadLine <= DateTime.Now)
                            RefreshAuthCode(shop);

                        // Authcode is kept encrypted in the store and decrypted only to build the
                        // session.
                        string sessionKey = RijndaelCrypt.DecryptTo(shop.Authcode);

                        // The shop's Remark field supplies the app key passed to the client.
                        string appkey = shop.Remark;

                        jpClient = new DefaultJPClientExtend(Cache.JPAppInfo.RequestUrl, appkey, Cache.JPAppInfo.JPAppSecret, sessionKey);
                    }
                }
            }

            return jpClient;
        }
        /// <summary>
        /// 易掌柜服务端域名
        /// </summary>
        private static string LoginDomainName
        {
            get
            {
                return Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        private static string BELTETRAServiceCode
        {
            get
            {
                return "ORDER_JPW";
            }
        }

        private static void DownloadOrderInfo(Sys_shop shop)
        {
            // Logs in with the stored user name and the MD5 of the decrypted stored password; the
            // returned Sequence identifies the session for the service query.
            LoginRequest poneReq = new LoginRequest(LoginDomainName);
            poneReq.UserName = shop.Sszgusername;
            poneReq.Password = MD5Crypt.Encrypt(Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password));
            var poneRes = poneReq.GetResponse();
            if (poneRes != null && poneRes.IsOk)
            {
                var Sequence = poneRes.Sequence;

                var wdOrderResponse = UserService.GetUserService(Sequence, BELTETRAServiceCode, string.Empty, false);

                if (wdOrderResponse != null && !wdOrderResponse.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(wdOrderResponse.ExpiryDate);
                    // Any deadline at most three days ahead, including one already past, gives
                    // state 2: a deadline two days ago has TotalDays -2. Later deadlines give
                    // state 1.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3.0)
                    {
                        shop.OrderState = 2;
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    {
                        shop.OrderState = 1;
                    }
                    else
                    {
                        shop.OrderState = 0;
                    }

                    shop.OrderVerNum = DataConvert.ToInt(wdOrderResponse.VersionNum);
                    // A version number of 0 is treated as the trial edition and stored as 1; any
                    // other number marks the standard edition.
                    if (shop.OrderVerNum == 0)
                    {
                        shop.OrderVer = "试用版";
                        shop.OrderVerNum = 1;
                    }
                    else
                    {
                        shop.OrderVer = "标准版";
                    }
                }
            }

            // The shop is saved whether or not the login and the service query succeeded.
            if (_shopDataDao == null)
            {
                _shopDataDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<IShopDataDao>();
            }
            _shopDataDao.InsertOrUpdateShop(shop);
        }



        private static bool ReGetAuthCode(Sys_shop shop)
        {
            string accessToken = string.Empty;
            DateTime expiresIn = DateTime.MinValue;


            WebUtils webUtils = new CaldeRel.WebUtils();
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            // The value sent as secret comes from JPAppKey.
            dictionary.Add("secret", Cache.JPAppInfo.JPAppKey);

            //定义url验证的获取授权
            dictionary.Add("scope", "order_list,order_info,send_goods,get_goods_inventory,update_goods_inventory,sgoods_list,sgoods_info,aftersale_list,aftersale_detail,aftersale_handle,aftersale_refusereason");
            dictionary.Add("type", "json");
            try
            {
                string responseStr = webUtils.DoPost("http://open.juanpi.com/erpapi/authorize", dictionary);
                if (!string.IsNullOrEmpty(responseStr))
                {
                    Newtonsoft.Json.Linq.JObject jRes = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(responseStr);
                    Newtonsoft.Json.Linq.JObject jData = (Newtonsoft.Json.Linq.JObject)jRes["data"];

                    Newtonsoft.Json.Linq.JValue jStatus = (Newtonsoft.Json.Linq.JValue)jRes["status"];

                    // Only status "1" with a data object holding expire and token yields a token;
                    // anything else leaves accessToken empty and expiresIn at DateTime.MinValue.
                    if (jStatus != null && jData != null && DataConvert.ToString(jStatus.Value) == "1")
                    {

                        Newtonsoft.Json.Linq.JValue jExpire = (Newtonsoft.Json.Linq.JValue)jData["expire"];
                        Newtonsoft.Json.Linq.JValue jToken = (Newtonsoft.Json.Linq.JValue)jData["token"];
                        if ((jExpire != null) && (null != jToken))
                        {
                            accessToken = DataConvert.ToString(jToken.Value);
                            expiresIn = StampToDateTime(DataConvert.ToString(jExpire.Value));
                        }
                    }
                }

                // As on the Kuaishou side, the token is stored encrypted, since
                // GetJPClient decrypts Authcode.
                shop.Authcode = string.IsNullOrEmpty(accessToken) ? accessToken : RijndaelCrypt.EncryptTo(accessToken);
                shop.W2_expires_in = expiresIn;

                IShopSetDao shopSetDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<IShopSetDao>();
                shopSetDao.InsertOrUpdateShop(shop);

            }
            catch (Exception exp)
            {
                // Network, cast, timestamp parse and save failures land here and yield false.
                Renrafen.CommonUtil.Log.WriteLog(exp);
                return false;
            }

            // True only means that no exception occurred; it is also returned when the response
            // carried no token.
            return true;
        }

        private static bool RefreshAuthCode(Sys_shop shop)
        {
            IShopJPPresenter shopJPBLL = Common.ObjectGetter.GetPresenter<IShopJPPresenter>();
            bool isSucess= shopJPBLL.EditShop(shop);
            return isSucess;
        }

        /// <summary>
        ///  C# 时间戳转换为DateTime时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private static System.DateTime StampToDateTime(string timeStamp)
        {
            System.DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
            // "10" becomes 100000000 ticks, 10 seconds past the epoch taken in local time;
            // non-numeric input makes long.Parse throw, which ReGetAuthCode catches.
            long lTime = long.Parse(timeStamp + "0000000");                    // 因为Ticks的单位是100纳秒
            System.TimeSpan toNow = new System.TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
