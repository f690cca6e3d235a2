/*
 * Builds a per-shop SDK client for shops whose Sysid is 20 and keeps their stored access token
 * current. GetPELBETECClient loads the shop through the lazily created _shopSetDao, then
 * GetSession probes the token with a ShopGetRequest. When the token is missing, either expiry has
 * passed or the probe fails, GetSession posts the refresh token from shop.Remark to the token
 * endpoint. GetAuthcode copies the new tokens and both expiries onto the shop, and StampToDateTime
 * turns Unix-second stamps into local times. The shop is saved only when parsing succeeds, and the
 * refresh makes up to three attempts one second apart, in at most four passes.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using NORDANEX;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Newtonsoft.Json;
using NORDANEX.Request.Order;
using NORDANEX.Response.Order;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELBETEC
{
    /// <summary>
    /// Wraps the marketplace SDK client with the shop's decrypted access token stored as
    /// defaultAuthcode; built only through DefaultPELBETECClientExtendFactory.
    /// </summary>
    class DefaultPELBETECClientExtend : DefaultClient
    {
        public int RetryNum { get; set; }

        public string defaultAuthcode { get; set; }

        internal DefaultPELBETECClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            defaultAuthcode = defaultSession;
            // RetryNum is still 0 when this check runs, so each construction leaves it at 1.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultPELBETECClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request) where T : MResponse
        {
            return ExecuteWithRetryTime<T>(request, null, 0);
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request, string authCode) where T : MResponse
        {
            return ExecuteWithRetryTime<T>(request, null, 0);
        }
    }

    static class DefaultPELBETECClientExtendFactory
    {
        /// <summary>
        /// One IShopSetDao shared by all calls. GetSession saves through this field directly,
        /// relying on GetShopById having run first in GetPELBETECClient.
        /// </summary>
        private static IShopSetDao _shopSetDao;
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Returns null for a shopId of 0 or less, an unknown shop, or a Sysid other than 20. Each
        /// call reruns the lookup, the probe and any refresh.
        /// </summary>
        public static DefaultPELBETECClientExtend GetPELBETECClient(int shopId)
        {
            DefaultPELBETECClientExtend defaultClient = null;

            if (shopId > 0)
            {
                var shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 20)
                {
                    string session = GetSession(shop);
                    defaultClient = new DefaultPELBETECClientExtend("https://openapi.mogujie.com/invoke", PELBETECAppInfo.PELBETECAppKey, PELBETECAppInfo.PELBETECAppSecret, session);
                }
            }

            return defaultClient;
        }

        private static string GetSession(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            string session = null;

            // Unreachable from GetPELBETECClient, which passes only non-null shops.
            if (shop == null)
            {
                var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopPELBETECPresenter>();
                var result = shopService.EditShop(shop);

                return session;
            }

            // loginFailed stays false when shop.Id is 0, so such a shop is refreshed only for a
            // missing token or a passed expiry.
            bool loginFailed = false;

            //检查Session是否有效
            if (shop.Id != 0)
            {
                var request = new ShopGetRequest();
                var defaultClient = new DefaultPELBETECClientExtend("https://openapi.mogujie.com/invoke", PELBETECAppInfo.PELBETECAppKey, PELBETECAppInfo.PELBETECAppSecret, shop.Authcode);
                // The probe passes the DecryptTo output of Authcode as the session for this one
                // call. A null result or a status ErrCode other than "0000000" counts as a failed
                // login, while a result with no status counts as success.
                var result = defaultClient.Execute(request, RijndaelCrypt.DecryptTo(shop.Authcode));
                if (result != null)
                {
                    if (result.status != null && result.status.ErrCode != "0000000")
                    {
                        loginFailed = true;
                    }
                }
                else
                {
                    loginFailed = true;
                }
            }

            //自动刷新
            if ((string.IsNullOrEmpty(shop.Authcode) || shop.W2_expires_in == DateTime.MinValue || shop.W2_expires_in <= DateTime.Now) || DateTime.Now >= shop.R2_expires_in || loginFailed)
            {
                // GetAuthcode sets W2_expires_in from refresh_expires_in and R2_expires_in from
                // access_expires_in. For example, an access token that ran out a minute ago is
                // refreshed even if the probe succeeded.
                try
                {
                    string appkey = PELBETECAppInfo.PELBETECAppKey;
                    string appsecret = PELBETECAppInfo.PELBETECAppSecret;

                    string urlfirst = "https://oauth.mogujie.com/token";
                    urlfirst = UrlUtil.AddParmToUrl(urlfirst, "app_key", appkey);
                    urlfirst = UrlUtil.AddParmToUrl(urlfirst, "app_secret", appsecret);
                    // shop.Remark holds the refresh token, replaced by GetAuthcode on each reply
                    // it accepts.
                    urlfirst = UrlUtil.AddParmToUrl(urlfirst, "refresh_token", shop.Remark);//refreshToken
                    urlfirst = UrlUtil.AddParmToUrl(urlfirst, "grant_type", "refresh_token");
                    // Counts passes that got no response; at most four passes of up to three POSTs
                    // each.
                    int failedNum = 0;
                    //HttpWebRequest对象用来发起请求 
                    HttpWebRequest request = null; 
                    //获取响应内容 
                    WebResponse response = null; 
                    Stream dataStream = null;
                    StreamReader sdReader = null;
                    do
                    {
                        request = null;
                        response = null;
                        dataStream = null;
                        sdReader = null;
                        try {
                            string responseContent = string.Empty;
                            for (int i = 1; i <= 3; i++)
                            {
                                // Stripping the endpoint prefix turns the parameters built onto
                                // the URL into the form body, so the built URL must start with
                                // exactly that prefix. Values must be ASCII, since Encoding.ASCII
                                // turns other characters into '?'.
                                byte[] postData = Encoding.ASCII.GetBytes(urlfirst.Replace("https://oauth.mogujie.com/token?", ""));
                                request = (HttpWebRequest)WebRequest.Create("https://oauth.mogujie.com/token");

                                request.Method = "POST";
                                // Set the ContentType property of the WebRequest. 
                                request.ContentType = "application/x-www-form-urlencoded";
                                // Set the ContentLength property of the WebRequest. 
                                request.ContentLength = postData.Length;
                                //创建输入流 
                                // Get the request stream. 
                                using (dataStream = request.GetRequestStream()) {
                                    // Write the data to the request stream. 
                                    dataStream.Write(postData, 0, postData.Length);
                                }
                                // A GetResponse exception is not caught per attempt here; it
                                // leaves the attempt loop, is logged by the catch below, and ends
                                // that pass.
                                using (response = request.GetResponse())
                                {
                                    sdReader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                    responseContent = sdReader.ReadToEnd();
                                }

                                if (!string.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                                {
                                    break;
                                }

                                System.Threading.Thread.Sleep(1000);
                            }

                            if (!string.IsNullOrEmpty(responseContent))
                            {
                                // A reply that is not JSON, or a bad stamp in StampToDateTime,
                                // throws out of GetAuthcode and is only logged, so the shop is
                                // neither saved nor passed to the presenter.
                                bool IsSuccess = GetAuthcode(responseContent, ref shop);
                                if (IsSuccess)
                                {
                                    //保存授权
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    // The EditShop result is ignored, and since response is set,
                                    // the do loop ends after this pass.
                                    var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopPELBETECPresenter>();
                                    var result = shopService.EditShop(shop);
                                }
                            }
                        }
                        catch (Exception ex) {
                            Log.WriteLog(ex);
                        }
                        finally {
                            if (sdReader != null) { sdReader.Close(); sdReader.Dispose(); }
                            if (dataStream != null) { dataStream.Close(); dataStream.Dispose(); }
                            if (response != null) { response.Close(); }
                        }
                    } while (response == null ? (++failedNum <= 3) : false);
                }
                catch (Exception ex)
                {
                    // Any failure outside the inner catch is logged and passed to the MLS
                    // presenter, not the PELBETEC one.
                    var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopMLSPresenter>();
                    var result = shopService.EditShop(shop);
                    Log.WriteLog("自动获取授权信息失败");
                    Log.WriteLog(ex);
                }
            }

            // After a failed refresh, this still returns the old token if the shop has one.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }

            return session;
        }

        /// <summary>
        /// 获取授权
        /// </summary>
        /// <param name="responseContent"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool GetAuthcode(string responseContent, ref ToolBox.DbEntity.Sys_shop shop)
        {
            bool GetSuccess = true;

            JObject root = (JObject)JsonConvert.DeserializeObject(responseContent);
            // A missing statusCode counts as success; only a present value other than "0000000"
            // fails.
            var statusCode = (JValue)root["statusCode"];
            if (statusCode != null)
            {
                if (DataConvert.ToString(statusCode.Value) != "0000000")
                {
                    GetSuccess = false;
                }
            }

            if (GetSuccess)
            {
                var accessToken = (JValue)root["access_token"];
                if (accessToken != null)
                {
                    // Authcode is assigned first and goes through EncryptTo only when non-empty.
                    // An empty value is stored as it is, and GetSession then returns null.
                    shop.Authcode = DataConvert.ToString(accessToken.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }

                var expiresIn = (JValue)root["access_expires_in"];
                if (expiresIn != null)
                {
                    // access_expires_in is read as an absolute Unix timestamp in seconds, not as a
                    // duration.
                    shop.R2_expires_in = StampToDateTime(DataConvert.ToString(expiresIn.Value));
                }

                var refreshToken = (JValue)root["refresh_token"];
                if (refreshToken != null)
                {
                    shop.Remark = DataConvert.ToString(refreshToken.Value);
                }

                var refreshExpiresIn = (JValue)root["refresh_expires_in"];
                if (refreshExpiresIn != null)
                {
                    // refresh_expires_in is likewise a timestamp; it sets W2_expires_in, which
                    // GetSession checks before refreshing.
                    shop.W2_expires_in = StampToDateTime(DataConvert.ToString(refreshExpiresIn.Value));
                }
            }

            return GetSuccess;
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="timeStamp">Unix时间戳格式,例：1482115779</param>
        /// <returns>C#格式时间</returns>
        private static DateTime StampToDateTime(string timeStamp)
        {
            // The epoch is converted with the machine's current time zone, so the result is in
            // local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies seconds by 10,000,000, the number of 100-nanosecond
            // ticks per second. For example, "1482115779" becomes 14821157790000000 ticks, that
            // many seconds after the epoch. A non-numeric stamp throws FormatException.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
