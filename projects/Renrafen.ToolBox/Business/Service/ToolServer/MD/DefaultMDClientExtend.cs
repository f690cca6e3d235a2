/*
 * Builds a per-shop SDK client for shops whose Sysid is 32, first checking that the shop's stored
 * Authcode still works. GetMDClient loads the shop through the lazily created _shopSetDao.
 * GetSession then probes the current code with a one-row order query. When the code is missing,
 * expired or rejected, RefreshAuthcode sends the refresh token kept in shop.Remark to the token
 * endpoint. GetAuthcode parses that reply and, through GetAppid and GetAccessToken, may swap the
 * token for a client-credential one before it goes through RijndaelCrypt.EncryptTo onto the shop
 * and is saved. Each of the three HTTP helpers makes up to three attempts one second apart, inside
 * a loop that runs again only while no response object was obtained, for at most four passes.
 */
using System.IO;
using System.Net;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Newtonsoft.Json;
using TaltaRen;
using TaltaRen.Request.Order;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using System.Text;
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MD
{
    /// <summary>
    /// Same wrapper as the PELBETEC client, for the SDK used with Sysid 32 shops.
    /// </summary>
    class DefaultMDClientExtend : DefaultClient
    {
        public int RetryNum { get; set; }

        /// <summary>
        /// Holds the session given to the constructor; GetMDClient passes the DecryptTo output of
        /// the shop's Authcode, or null when the shop ends up with none.
        /// </summary>
        public string defaultAuthcode { get; set; }

        internal DefaultMDClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            defaultAuthcode = defaultSession;
            // RetryNum is an auto-property that is still 0 here, because the base constructor
            // cannot touch it, so this check always sets it to 1; a caller may change it after
            // construction.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        /// <summary>
        /// Same as the four-argument constructor except that format is handed on to the base
        /// client.
        /// </summary>
        internal DefaultMDClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        /// <summary>
        /// Passes null as the auth code; GetSession uses this form for its probe requests.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IRequest<T> request) where T : MResponse
        {
            return ExecuteWithRetryTime<T>(request, null, 0);
        }

        /// <summary>
        /// The authCode argument is used as the session for the request.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IRequest<T> request, string authCode) where T : MResponse
        {
            return ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }

    static class DefaultMDClientExtendFactory
    {
        /// <summary>
        /// One IShopSetDao shared by all calls. RefreshAuthcode uses this field directly, so it
        /// relies on GetShopById having run first, which GetMDClient does before anything else.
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
        /// Returns null for a shopId of 0 or less, for an unknown shop, or for a Sysid other than
        /// 32. Otherwise the client carries whatever GetSession returned, which may itself be null.
        /// Each call repeats the lookup, the probe and any refresh.
        /// </summary>
        public static DefaultMDClientExtend GetMDClient(int shopId)
        {
            DefaultMDClientExtend defaultClient = null;

            if (shopId > 0)
            {
                var shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 32)
                {
                    string session = GetSession(shop);
                    defaultClient = new DefaultMDClientExtend("https://open.mengdian.com/api/mname/WE_MALL/cname/", MDAppInfo.MDAppKey, MDAppInfo.MDAppSecret, session);
                }
            }

            return defaultClient;
        }

        /// <summary>
        /// Result is the DecryptTo output of shop.Authcode after a possible refresh, or null when
        /// the shop ends with no Authcode.
        /// </summary>
        private static string GetSession(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            string session = null;

            if (shop == null)
            {
                var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopMDPresenter>();
                var editResult = shopService.EditShop(shop);

                return session;
            }

            // The probe client is built from the code as stored now, before any refresh.
            var defaultClient = new DefaultMDClientExtend("https://open.mengdian.com/api/mname/WE_MALL/cname/", MDAppInfo.MDAppKey, MDAppInfo.MDAppSecret, RijndaelCrypt.DecryptTo(shop.Authcode));

            #region 检查Session是否有效

            //检查Session是否有效
            var request = new OrderFullInfoGetPagingRequest();
            // A one-row order query over the last hour serves only to see whether the code is
            // accepted; its data is not used.
            request.PageSize = 1;
            request.Page = 1;
            request.CtimEnd = System.DateTime.Now;
            request.CtimeStart = System.DateTime.Now.AddHours(-1);
            var result = defaultClient.ExecuteWithRetryTime(request);
            bool loginFailed = false;
            // An error whose body contains "204" is not counted as a login failure, so such a
            // reply alone does not trigger a refresh.
            if (result.IsError && result.Body.IndexOf("204") < 0)
            {
                loginFailed = true;
            }

            #endregion 

            //自动刷新
            if ((string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now) || loginFailed)
            {
                // Refresh runs when the code is empty, R2_expires_in is unset (DateTime.MinValue)
                // or past, or the probe failed. For example, a code whose expiry passed an hour
                // ago is refreshed even if the probe succeeded.
                RefreshAuthcode(shop);

                // RefreshAuthcode updates shop in place, so the client is rebuilt from the new
                // Authcode and the same probe is sent again. A second error hands the shop to the
                // presenter's EditShop, whose result is ignored.
                defaultClient = new DefaultMDClientExtend("https://open.mengdian.com/api/mname/WE_MALL/cname/", MDAppInfo.MDAppKey, MDAppInfo.MDAppSecret, RijndaelCrypt.DecryptTo(shop.Authcode));
                result = defaultClient.ExecuteWithRetryTime(request);
                if (result.IsError)
                {
                    var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopMDPresenter>();
                    var tempResult = shopService.EditShop(shop);
                }
            }

            // Even after a failed refresh, this returns whatever Authcode the shop holds now.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }

            return session;
        }

        /// <summary>
        /// 刷新Authcode
        /// </summary>
        /// <param name="shop"></param>
        private static void RefreshAuthcode(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // Exceptions that escape the per-pass handling, such as one while building the URL,
            // reach the outer catch. That catch hands the shop to IShopWMPresenter.EditShop and
            // logs the error.
            try
            {
                string appkey = MDAppInfo.MDAppKey;
                string appsecret = MDAppInfo.MDAppSecret;

                string urlfirst = "https://open.mengdian.com/oauth2/access_token?";
                urlfirst = UrlUtil.AddParmToUrl(urlfirst, "client_id", appkey);
                urlfirst = UrlUtil.AddParmToUrl(urlfirst, "client_secret", appsecret);
                // shop.Remark holds the refresh token; GetAuthcode replaces it with the one from
                // each reply it accepts.
                urlfirst = UrlUtil.AddParmToUrl(urlfirst, "refresh_token", shop.Remark);//refreshToken
                urlfirst = UrlUtil.AddParmToUrl(urlfirst, "grant_type", "refresh_token");

                // Counts passes of the do loop that ended with no response. The while condition
                // allows at most four passes of up to three attempts each, so at most twelve
                // POSTs.
                int failedNum = 0;
                //HttpWebRequest对象用来发起请求 
                HttpWebRequest request = null;
                WebResponse response = null;
                Stream dataStream = null;
                StreamReader sdReader = null;
                do
                {
                    // Clearing response at the start of each pass is what lets the while condition
                    // tell whether this pass got a reply.
                    request = null;
                    response = null;
                    dataStream = null;
                    sdReader = null;
                    try {
                        string responseContent = string.Empty;
                        for (int i = 1; i <= 3; i++)
                        {
                            // The parameters built onto the URL are sent as the form body by
                            // stripping the endpoint prefix. Encoding.ASCII turns any non-ASCII
                            // character into '?', so the values must already be ASCII.
                            byte[] postData = Encoding.ASCII.GetBytes(urlfirst.Replace("https://open.mengdian.com/oauth2/access_token?", ""));
                            request = (HttpWebRequest)HttpWebRequest.Create("https://open.mengdian.com/oauth2/access_token?");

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
                            //获取响应内容 
                            try
                            {
                                // If GetResponse throws, response keeps its earlier value, so a
                                // pass counts as answered once any of its attempts got a response.
                                using (response = request.GetResponse())
                                {
                                    sdReader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                    responseContent = sdReader.ReadToEnd();
                                }

                                // An empty body, or one containing the busy-notice text, leads to
                                // another attempt after the one-second sleep; after three tries
                                // the last body is kept.
                                if (!string.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                                {
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                // The exception message becomes responseContent. When
                                // W2_expires_in has passed and the message holds the (400) text,
                                // attempts stop at once. That message is not JSON, so GetAuthcode
                                // throws below, isGetSuccess is false and the shop goes to
                                // EditShop.
                                responseContent = e.Message;
                                if (shop.W2_expires_in <= System.DateTime.Now && !string.IsNullOrEmpty(responseContent))
                                {
                                    if (responseContent.IndexOf("(400) 错误的请求") >= 0)
                                    {
                                        break;
                                    }
                                }
                            }

                            System.Threading.Thread.Sleep(1000);
                        }

                        // Runs once per pass, on the last body or exception message left by the
                        // attempts.
                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            bool isGetSuccess = false;
                            try
                            {
                                // GetAuthcode can fill Remark and R2_expires_in and still return
                                // false. Those changes are saved only when it returns true.
                                isGetSuccess = GetAuthcode(responseContent, ref shop);
                            }
                            catch
                            {
                                isGetSuccess = false;
                            }
                            // _shopSetDao was set by GetShopById earlier in GetMDClient, so it is
                            // not null here.
                            if (isGetSuccess)
                            {
                                //保存授权
                                _shopSetDao.InsertOrUpdateShop(shop);
                            }
                            else
                            {
                                var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopMDPresenter>();
                                var result = shopService.EditShop(shop);

                                // A false from EditShop leaves the do loop; otherwise the loop
                                // tries again if this pass got no response.
                                if (!result) break;
                            }
                        }
                    }
                    catch (Exception ex) {
                        // Errors outside the per-attempt catch, such as a GetRequestStream
                        // failure, are logged, and the while condition then decides whether to run
                        // another pass.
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
                var shopService = ObjectGetter.GetPresenter<ToolBox.Business.IPresenter.Shop.IShopWMPresenter>();
                var result = shopService.EditShop(shop);
                Log.WriteLog("自动获取授权信息失败");
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 获取授权
        /// </summary>
        /// <param name="responseContent"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool GetAuthcode(string responseContent, ref ToolBox.DbEntity.Sys_shop shop)
        {
            bool getSuceess = true;

            // A reply that is not a JSON object throws here; RefreshAuthcode catches that and
            // treats it as a failed refresh.
            JObject root = (JObject)JsonConvert.DeserializeObject(responseContent);
            // Any "error" key in the reply, whatever its value, marks failure and leaves shop
            // untouched.
            var error = (JValue)root["error"];
            if (error != null)
            {
                getSuceess = false;
            }

            if (getSuceess)
            {
                var accessToken = (JValue)root["access_token"];
                if (accessToken != null)
                {
                    string temp = DataConvert.ToString(accessToken.Value);

                    string appid = string.Empty;
                    string appsecret = string.Empty;
                    // The OAuth access token is used to fetch an app id and secret. Only when both
                    // come back is the token swapped for the client-credential token from
                    // GetAccessToken; otherwise the OAuth token itself is stored.
                    GetAppid(temp, out appid, out appsecret);
                    if (!string.IsNullOrEmpty(appid) && !string.IsNullOrEmpty(appsecret))
                    {
                        string token = string.Empty;
                        GetAccessToken(appid, appsecret, out token);

                        // An empty client-credential token marks failure and empties temp, so
                        // Authcode keeps its old value, while the expiry and refresh token below
                        // are still updated.
                        if (string.IsNullOrEmpty(token))
                        {
                            getSuceess = false;
                        }

                        temp = token;
                    }

                    if (!string.IsNullOrEmpty(temp))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(temp);
                    }
                }

                var expiresIn = (JValue)root["expires_in"];
                if (expiresIn != null)
                {
                    // The expiry is the value from the ToolServer time helper plus expires_in
                    // seconds; for example, 7200 adds two hours.
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(expiresIn.Value)));
                }

                var refreshToken = (JValue)root["refresh_token"];
                if (refreshToken != null)
                {
                    shop.Remark = DataConvert.ToString(refreshToken.Value);
                }
            }

            return getSuceess;
        }

        /// <summary>
        /// 在获取access_token之前必须至少访问一次此接口,一旦失效此接口将立马拿到新的appid和appsecret
        /// </summary>
        /// <param name="token"></param>
        /// <param name="appid"></param>
        /// <param name="appsecret"></param>
        private static void GetAppid(string token, out string appid, out string appsecret)
        {
            // Both outputs start empty and stay empty unless a parsed reply carries app_id and
            // app_secret, the case GetAuthcode checks for.
            appid = "";
            appsecret = "";

            string url = "https://open.mengdian.com/oauth2/getAppConfig?access_token=" + token;
            int failedNum = 0;
            HttpWebRequest request = null; WebResponse response = null; Stream dataStream = null;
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
                        // The POST body is the access_token parameter left after stripping the
                        // endpoint prefix.
                        byte[] postData = Encoding.ASCII.GetBytes(url.Replace("https://open.mengdian.com/oauth2/getAppConfig?", ""));
                        request = (HttpWebRequest)HttpWebRequest.Create("https://open.mengdian.com/oauth2/getAppConfig");

                        request.Method = "POST";
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = postData.Length;
                        using (dataStream = request.GetRequestStream()) {
                            dataStream.Write(postData, 0, postData.Length);
                        }
                        // A GetResponse exception here leaves the attempt loop at once for the
                        // outer catch, so a pass ends at its first network failure.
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

                    // A reply without app_id or app_secret leaves that output empty, which makes
                    // GetAuthcode keep the OAuth token.
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        JObject json = (JObject)JsonConvert.DeserializeObject(responseContent);
                        var temp = (JValue)json["app_id"];
                        if (temp != null)
                        {
                            appid = DataConvert.ToString(temp.Value);
                        }

                        var temp2 = (JValue)json["app_secret"];
                        if (temp2 != null)
                        {
                            appsecret = DataConvert.ToString(temp2.Value);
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

        /// <summary>
        /// Used by GetAccessToken alone; it sets keep-alive and a fixed user agent on a new
        /// request.
        /// </summary>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;
            httpWebRequest.UserAgent = "Top4Net";
            return httpWebRequest;
        }

        /// <summary>
        /// 客户端模式获得口我token
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="appsecret"></param>
        /// <returns>返回token</returns>
        private static void GetAccessToken(string appid, string appsecret, out string token)
        {
            // token stays empty on any failure: a non-zero errcode, no reply after all passes, or
            // a missing code or data object, where the indexer throws and the exception is logged.
            token = string.Empty;

            string url = "https://open.mengdian.com/common/token?";
            url = UrlUtil.AddParmToUrl(url, "grant_type", "client_credential");
            url = UrlUtil.AddParmToUrl(url, "appid", appid);
            url = UrlUtil.AddParmToUrl(url, "secret", appsecret);

            int failedNum = 0;
            HttpWebRequest request = null; WebResponse response = null; Stream dataStream = null;
            StreamReader sdReader = null;
            do
            {
                request = null;
                response = null;
                dataStream = null;
                sdReader = null;
                try
                {
                    string responseContent = string.Empty;
                    for (int i = 1; i <= 3; i++)
                    {
                        // This endpoint takes its parameters in the query string of a GET, so no
                        // body is written and dataStream stays null.
                        request = GetWebRequest(url, "GET");
                        request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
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
                        JObject json = (JObject)JsonConvert.DeserializeObject(responseContent);
                        var status = (JValue)json["code"]["errcode"];
                        if (status != null)
                        {
                            // errcode 0 is the only value taken as success.
                            if (DataConvert.ToInt(status.Value) == 0)
                            {
                                var tempToken = (JValue)json["data"]["access_token"];
                                if (tempToken != null)
                                {
                                    token = DataConvert.ToString(tempToken.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally {
                    if (sdReader != null) { sdReader.Close(); sdReader.Dispose(); }
                    if (dataStream != null) { dataStream.Close(); dataStream.Dispose(); }
                    if (response != null) { response.Close(); }
                }
            } while (response == null ? (++failedNum <= 3) : false);
        }
    }
}
