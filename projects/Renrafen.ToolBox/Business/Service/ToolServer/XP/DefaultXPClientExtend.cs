/*
 * Builds marketplace API clients for shops kept in the shop table and adds retry-aware execute
 * shortcuts to them. DefaultXPClientExtendFactory loads the shop through a lazily created
 * IShopSetDao and accepts it only when Sysid equals 45. It takes the session from the shop's
 * Appkey unless the caller supplies one, then constructs a DefaultXPClientExtend with the
 * XiaPiAppInfo key and secret and an empty server URL. A JSON token parser and a seconds-timestamp
 * converter sit alongside for filling token fields on a shop.
 */
using System;
using ShopeeSDK;
using ShopeeSDK.Request;
using ShopeeSDK.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service.ToolServer.XP
{
    internal partial class DefaultXPClientExtend : ShopeeClient
    {
        public int RetryNum { get; set; }
        public string defaultAuthcode { get; set; }
        /// <summary>
        /// Unlike the WM and YHD clients, the session is passed to the base constructor as well as
        /// being kept in defaultAuthcode. RetryNum starts at 1 because it is still 0 here.
        /// </summary>
        internal DefaultXPClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret,defaultSession)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultXPClientExtend(string serverUrl, string appKey, string appSecret,string defaultSession, string format)
            : base(serverUrl, appKey, appSecret,defaultSession, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        /// <summary>
        /// Chains through the two-argument form with a null auth code, which then adds 0 as the
        /// third argument.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IShopeeRequest<T> request) where T : ShopeeResponse
        {
            return ExecuteWithRetryTime<T>(request, null);
        }
        public T ExecuteWithRetryTime<T>(IShopeeRequest<T> request, string authCode) where T : ShopeeResponse
        {
            return ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
    internal static class DefaultXPClientExtendFactory
    {
        /// <summary>
        /// Created on the first GetShopById call and reused for every later lookup.
        /// </summary>
        private static IShopSetDao _shopSetDao = null;
        #region 私有方法
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        #endregion
        /// <summary>
        /// Returns null when shopId is 0 or less, when no shop is found, or when its Sysid is not
        /// 45. Otherwise the session comes from GetSession, so an empty Appkey gives a null
        /// session.
        /// </summary>
        public static DefaultXPClientExtend GetXPClient(int shopId)
        {
            DefaultXPClientExtend client = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 45)
                {
                    string session = GetSession(shop);
                    client = new DefaultXPClientExtend("", XiaPiAppInfo.AppKey, XiaPiAppInfo.AppSecret, session);
                }
            }
            return client;
        }
        /// <summary>
        /// Same checks as the single-argument form, but the given session is used as is and
        /// GetSession is skipped.
        /// </summary>
        public static DefaultXPClientExtend GetXPClient(int shopId, string session)
        {
            DefaultXPClientExtend client = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 45)
                {
                    client = new DefaultXPClientExtend("", XiaPiAppInfo.AppKey, XiaPiAppInfo.AppSecret, session);
                }
            }
            return client;
        }
        /// <summary>
        /// The session is the shop's Appkey. For a null or empty Appkey the result is null.
        /// </summary>
        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {
                IShopXPPresenter shopPresenter = ObjectGetter.GetPresenter<IShopXPPresenter>();
                shopPresenter.EditShop(shop);
                return session;
            }
            if (shop != null && !string.IsNullOrEmpty(shop.Appkey))
            {
                session = shop.Appkey;
                return session;
            }
            return session;
        }
        #region disable
        /// <summary>
        /// Returns false and leaves the shop untouched when statusCode is present and differs from
        /// the expected literal. A missing statusCode counts as success.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool result = true;
            JObject jsonObj = JsonConvert.DeserializeObject(responseContent) as JObject;
            // 返回值代码
            JValue jsonValTradeCode = jsonObj["statusCode"] as JValue;
            if (jsonValTradeCode != null && DataConvert.ToString(jsonValTradeCode.Value) != "0000000"
                )
            {
                result = false;
            }
            if(result)
            { 
            // 授权码
            JValue jsonValtaccess_token = jsonObj["access_token"] as JValue;
            if (jsonValtaccess_token != null)
            {
                // The access token is stored encrypted. An empty value stays empty and is not
                // encrypted.
                shop.Authcode = DataConvert.ToString(jsonValtaccess_token.Value);
                if (!string.IsNullOrEmpty(shop.Authcode))
                {
                    shop.Authcode =  RijndaelCrypt.EncryptTo(shop.Authcode);
                }
            }
            // access_expires_in
            JValue jsonaccess_expires_in = jsonObj["access_expires_in"] as JValue;
            if (jsonaccess_expires_in != null)
            {
                // Expiry values are read as seconds since the epoch and converted through
                // StampToDateTime.
                shop.R2_expires_in  = StampToDateTime(DataConvert.ToString(jsonaccess_expires_in.Value));
            }
            // refresh_token
            JValue jsonrefresh_token = jsonObj["refresh_token"] as JValue;
            if (jsonrefresh_token != null)
            {
                // The refresh token is kept in Remark as plain text, unlike the encrypted access
                // token.
                shop.Remark = DataConvert.ToString(jsonrefresh_token.Value);
            }
            JValue jsonrefresh_expires_in = jsonObj["refresh_expires_in"] as JValue;
            if (jsonrefresh_expires_in != null)
            {
                shop.W2_expires_in = StampToDateTime(DataConvert.ToString(jsonrefresh_expires_in.Value));
            }
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Converts a seconds timestamp to a DateTime offset from 1970-01-01, after that epoch is
        /// passed through the current time zone's ToLocalTime.
        /// </summary>
        private static DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10,000,000, the number of
            // 100-nanosecond ticks per second. For example, "3600" becomes 36,000,000,000 ticks,
            // which is one hour. Non-numeric input makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
