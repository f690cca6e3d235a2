/*
 * Builds clients for the BeiKe API per shop. The factory loads the shop record. For shops with
 * Sysid 47, it decrypts the stored Authcode and passes it as the default session to
 * DefaultBeiKeClientExtend, which reuses it on single-argument requests. A helper parses a token
 * response into the shop's Authcode, expiry and refresh fields, turning epoch-second stamps into
 * local DateTime values; it sets these on the shop without saving it.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BeiKe
{
    class DefaultBeiKeClientExtend : BeiKeSDK.DefaultClient
    {
        /// <summary>
        /// Starts at 0, so each constructor leaves it at 1 unless it is set afterwards.
        /// </summary>
        public int RetryNum
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the decrypted auth code from the shop, or null when the shop has none; the
        /// single-argument ExecuteWithRetryTime passes it on.
        /// </summary>
        public string defaultAuthcode { get; set; }

        internal DefaultBeiKeClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            this.defaultAuthcode = defaultSession;

            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        internal DefaultBeiKeClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret)
        {
            this.defaultAuthcode = defaultSession;

            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        /// <summary>
        /// 业务方法的执行方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T ExecuteWithRetryTime<T>(global::BeiKe.Api.Request.IBeiKeRequest<T> request)
            where T : global::BeiKe.Api.Response.BeiKeResponse
        {
            // Runs the request through the base retry overload with the shop's auth code and a zero
            // argument.
            return this.ExecuteWithRetryTime<T>(request, this.defaultAuthcode, 0);
        }

        public T ExecuteWithRetryTime<T>(global::BeiKe.Api.Request.IBeiKeRequest<T> request, string authCode) where T : global::BeiKe.Api.Response.BeiKeResponse
        {
            return this.ExecuteWithRetryTime<T>(request, null, 0);
        }
    }

    /// <summary>
    /// 用于创建ApiClient对象的工厂
    /// </summary>
    static class DefaultBeiKeClientExtendFactory
    {
        /// <summary>
        /// Fetched on first use and shared by every later call.
        /// </summary>
        static IShopSetDao _shopSetDao;
        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            // Unlike the BB factory, no deadline check or renewal happens here; the stored record
            // is returned as is.
            Sys_shop shop = _shopSetDao.GetShopById(shopId);

            return shop;
        }

        /// <summary>
        /// 获取倍客Client
        /// </summary>
        /// <returns></returns>
        public static DefaultBeiKeClientExtend GetBeiKeClient(int shopId)
        {
            DefaultBeiKeClientExtend client = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                // Non-positive ids, missing shops and other Sysid values yield a null client.
                if (shop != null && shop.Sysid == 47)
                {
                    // Passed as the client's default session even when it is null.
                    string session = GetSession(shop);
                    client = new DefaultBeiKeClientExtend(BeiKeAppInfo.ReqURL, BeiKeAppInfo.AppId, BeiKeAppInfo.AppSecret, session);
                }
            }
            return client;
        }

        #region 授权成功后的和获取Client

        /// <summary>
        /// 获取AuthCode
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static string GetSession(Sys_shop shop)
        {
            string authCode = null;
            if (shop == null)
            {
                IShopBeiKePresenter presenter = ObjectGetter.GetPresenter<IShopBeiKePresenter>();
                bool flag = presenter.EditShop(shop);
                return authCode;
            }

            // Authcode is stored Rijndael-encrypted and is decrypted here just before use.
            if (shop!=null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return authCode;
        }

        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool flag = true;
            // The response must be a JSON object, and each field read below must be a scalar, or
            // the JValue cast throws.
            JObject jobj = (JObject)JsonConvert.DeserializeObject(responseContent);

            JValue jval = (JValue)jobj["statusCode"];
            // A missing statusCode counts as success; a present one must match the literal
            // exactly, compared as a string.
            if (jval != null && DataConvert.ToString(jval.Value) != "0000000")
            {
                flag = false;
            }

            if (flag)
            {
                JValue codeJval = (JValue)jobj["access_token"];
                if (codeJval != null)
                {
                    // The token is encrypted before it is stored, matching what GetSession
                    // decrypts; an empty token is kept as is.
                    shop.Authcode = DataConvert.ToString(codeJval.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                JValue r2etJval = (JValue)jobj["access_expires_in"];
                if (r2etJval != null)
                {
                    // Treated as an epoch-seconds stamp, so the stored value is an absolute local
                    // time.
                    shop.R2_expires_in = StampToDateTime(DataConvert.ToString(r2etJval.Value));
                }

                JValue rtJval = (JValue)jobj["refresh_token"];
                if (rtJval != null)
                {
                    // Remark is reused to hold the refresh token.
                    shop.Remark = DataConvert.ToString(rtJval.Value);
                }

                JValue w2etJval = (JValue)jobj["refresh_expires_in"];
                if (w2etJval != null)
                {
                    shop.W2_expires_in = StampToDateTime(DataConvert.ToString(w2etJval.Value));
                }
            }

            return flag;
        }

        /// <summary>
        /// 10位时间戳转换为 DateTime
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        static DateTime StampToDateTime(string timeStamp)
        {
            // The Unix epoch is moved into local time, so the result is local.
            DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies seconds by 10,000,000, the tick count per second;
            // for example, "60" becomes 600,000,000 ticks, one minute after the epoch. Non-numeric
            // input makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000"); ;
            TimeSpan toNow = new TimeSpan(lTime); 
            return dateTime.Add(toNow);
        }

        #endregion
    }
}
