/*
 * Creates KS clients for stored shops and keeps each shop's subscription data and access token
 * current before handing the token over. GetXPClient loads the shop under _lockObj, where
 * GetShopById re-checks the subscription by logging in once the order deadline has passed.
 * GetSession then picks the token: a missing token or an expired subscription goes to the shop
 * presenter, while a token near expiry, or a forced refresh, is renewed through the OAuth refresh
 * endpoint. Refreshes are serialized on _lockObj, and _isWait with _waitCount lets callers queued
 * behind a refresh reload the saved shop instead of refreshing again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using KSSDK;
using KSSDK.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Service;


namespace Renrafen.ToolBox.Business.Service.ToolServer.KS
{
    class DefaultKSClientExtendFactory
    {
        /// <summary>
        /// Set by GetShopById on first use; GetSession and GetToken use it directly and rely on
        /// that call having happened first.
        /// </summary>
        private static IShopSetDao _shopSetDao = null;
        /// <summary>
        /// Serializes shop loading and the token refresh section across threads.
        /// </summary>
        private static object _lockObj = new object();
        private static object _lockCount = new object();
        /// <summary>
        /// True once a caller has entered the refresh section; later callers then reload the shop
        /// and refresh only if the stored token is still near expiry.
        /// </summary>
        private static bool _isWait = false;
        /// <summary>
        /// Counts callers between entering and leaving the refresh path, guarded by _lockCount;
        /// _isWait is cleared only when it drops to 0.
        /// </summary>
        private static int _waitCount = 0;

        private static IShopDataDao _shopDataDao = null; 

        private static Sys_shop GetShopById(int shopId)
        {
            if (null == _shopSetDao)
            {
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();

            }

            Sys_shop shop = _shopSetDao.GetShopById(shopId);
            // CheckksApp updates this shop instance and saves it before it is returned.
            if (shop != null && shop.OrderDeadLine <= DateTime.Now)
                CheckksApp(shop);
            return shop;
        }

        public static DefaultKSClientExtend GetXPClient(int shopId)
        {
            DefaultKSClientExtend ksClient = null;
            if (shopId > 0)
            {
                Sys_shop shop = null;
                // Loading under _lockObj keeps it from running while another thread is refreshing
                // and saving the shop.
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }

                // A non-positive id, an unknown shop or a Sysid other than 59 all yield null.
                if (shop != null && shop.Sysid == 59)
                {
                    string token = "";
                    if (string.IsNullOrEmpty(shop.Authcode)) //第一次授权需带authcode重新获取
                    {
                        // The result is not used; GetSession checks Authcode again and goes to the
                        // presenter itself when it is still empty.
                        bool Regetsuc = ReGetAuthCode(shop);
                    }
                    token =GetSession(shop);
                   

                   // Built even when the token is empty, so the caller can get a client with no
                   // usable session.
                   ksClient = new DefaultKSClientExtend(Cache.KSAppInfo.ReqURL, Cache.KSAppInfo.AppKey, Cache.KSAppInfo.AppSecret, token, Cache.KSAppInfo.SignSecret);
                }
            }

            return ksClient;
        }

        public static DefaultKSClientExtend GetXPClient(int shopId, bool needRefresh)
        {
            DefaultKSClientExtend ksClient = null;
            if (shopId > 0)
            {
                Sys_shop shop = null;
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }

                if (shop != null && shop.Sysid == 59)
                {
                    string token = "";
                    if (string.IsNullOrEmpty(shop.Authcode)) //第一次授权需带authcode重新获取
                    {
                        bool Regetsuc = ReGetAuthCode(shop);
                    }
                    // needRefresh forces the refresh-token request even when the stored token is
                    // not yet near expiry.
                    token = GetSession(shop, needRefresh);

                    ksClient = new DefaultKSClientExtend(Cache.KSAppInfo.ReqURL, Cache.KSAppInfo.AppKey, Cache.KSAppInfo.AppSecret, token, Cache.KSAppInfo.SignSecret);
                }
            }

            return ksClient;
        }

        private static string GetSession(Sys_shop shop)
        {
            return GetSession(shop, false);
        }

        private static string GetSession(Sys_shop shop, bool needRefresh)
        {
            if (null == shop)
            {
                return string.Empty;
            }

            string NewSssionKey = string.Empty;
            if (string.IsNullOrEmpty(shop.Authcode) || shop.OrderDeadLine <= DateTime.Now) //授权为空或订购已到期，重新获取并保存授权
            {
                IShopKSPresenter shopKSBLL = Common.ObjectGetter.GetPresenter<IShopKSPresenter>();
                // On success the shop is reloaded through GetShopById and its stored Authcode is
                // decrypted and returned; that reload runs CheckksApp again if the deadline is
                // still past. On failure an empty string is returned.
                bool isSucess = shopKSBLL.EditShop(shop);
                if (isSucess)
                {
                    lock (_lockObj)
                    {
                        shop = GetShopById(shop.Id);
                    }

                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                }
                else
                    return NewSssionKey;
            }

            // Refreshes when no expiry is recorded, when the token expires within a minute, or
            // when forced: an expiry of 10:00:30 checked at 10:00 falls before 10:01 and triggers
            // it.
            if (((string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue)
                 || shop.R2_expires_in <= DateTime.Now.AddMinutes(1)) || needRefresh)
            {
                lock (_lockCount)
                {
                    // Counted before waiting on _lockObj, so threads queued behind a running
                    // refresh keep _isWait set until they are through.
                    _waitCount++;
                }

                try
                {
                lock (_lockObj)
                {
                    bool expired = false;
                    // A caller that waited while another refreshed reads the stored shop and
                    // refreshes only if its expiry is still within a minute; a forced refresh is
                    // skipped when the stored token is fresh.
                    if (_isWait)
                    {
                        shop = _shopSetDao.GetShopById(shop.Id);
                        expired = shop.R2_expires_in <= DateTime.Now.AddMinutes(1);
                    }
                    if (!_isWait || expired)
                    {
                        try
                        {
                            _isWait = true;
                            // AuthTokenRefresh writes the new token, expiry and refresh token into
                            // shop; on failure nothing is saved and the old Authcode is returned
                            // below.
                            if (AuthTokenRefresh(ref shop))
                            {
                                // The shop is saved directly only when ksPopAuthTokenRefresh also
                                // returns true; otherwise it goes to the presenter's EditShop.
                                if (ksPopAuthTokenRefresh(shop))
                                {
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    IShopKSPresenter shopKSBLL = Common.ObjectGetter.GetPresenter<IShopKSPresenter>();
                                    bool isSucess = shopKSBLL.EditShop(shop);
                                }

                            }
                        }
                        catch (Exception exp)
                        {
                            // Any exception in the refresh falls back to the presenter and is
                            // logged rather than passed to the caller.
                            IShopKSPresenter shopKSBLL = Common.ObjectGetter.GetPresenter<IShopKSPresenter>();
                            bool isSucess = shopKSBLL.EditShop(shop);

                            Log.WriteLog("自动获取授权信息失败");
                            Log.WriteLog(exp);
                        }
                    }
                    else
                    {
                        // Reloads the stored shop to take up the token the earlier caller saved.
                        shop = _shopSetDao.GetShopById(shop.Id);


                    }
                }
                }
                finally
                {
                    lock (_lockCount)
                    {
                        // Decremented in finally so an exception cannot leave the count raised and
                        // _isWait set.
                        _waitCount--;
                    }
                }
            }

            // Clearing _isWait once no caller is in the refresh path makes the next near-expiry
            // call refresh instead of only reloading.
            if (_waitCount == 0)
            {
                _isWait = false;
            }

            // Returns the decrypted stored token, or an empty string when the shop has none.
            if (!string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            else
                return NewSssionKey;
        }

        private static bool ksPopAuthTokenRefresh(Sys_shop shop)
        {
            // Passes true to the order service; the boolean result decides whether GetSession
            // saves the refreshed shop directly.
            return APIKSOrderService.ksPopAuthTokenRefresh(shop, true);
        }
        /// <summary>
        /// 刷新授权信息
        /// </summary>
        /// <returns></returns>
        private static bool AuthTokenRefresh(ref Sys_shop shop)
        {
            string refresh_token = RijndaelCrypt.DecryptTo(shop.Appsecret); //快手里面的appsecret就是刷新token的值
            string responseStr = "";

            string appid = Cache.KSAppInfo.AppKey;
            string appsecert = Cache.KSAppInfo.AppSecret;

            string url = string.Format("https://s.kwaishop.com/oauth2/refresh_token");

            // Request body: grant type, the decrypted refresh token and the app's id and secret,
            // form-encoded by HttpPost.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("grant_type", "refresh_token");
            parameters.Add("refresh_token", refresh_token);
            parameters.Add("app_id", appid);
            parameters.Add("app_secret", appsecert);

            responseStr = HttpPost(url, parameters);

            Newtonsoft.Json.Linq.JObject jObject = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(responseStr);
            // HttpPost returns an empty string after three failed attempts, and the emptiness test
            // runs before jObject is indexed. Success is result "1".
            if (!string.IsNullOrEmpty(responseStr) && jObject["result"] != null && jObject["result"].ToString() == "1")
            {
                // Access and refresh tokens are stored encrypted, matching the decryption in
                // GetSession and at the start of this method.
                shop.Authcode = RijndaelCrypt.EncryptTo(jObject["access_token"].ToString());
                // expires_in counts seconds from now: 86400 gives an expiry one day ahead.
                shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jObject["expires_in"].ToString()));
                shop.Appsecret = RijndaelCrypt.EncryptTo(jObject["refresh_token"].ToString());//新的appsecret刷新token的值
                return true;
            }
            else
            {
                Log.WriteLog(string.Format("刷新快手token失败!  接口返回结果:{0}", responseStr));
                return false;
            }
        }
        /// <summary>
        /// Returns the decrypted current token after RefreshToken has renewed it if due, and saves
        /// the shop only when a renewal happened; a failed renewal returns an empty string.
        /// </summary>
        private static string GetToken(Sys_shop shop)
        {
            string sessionKey = "";

            if (shop != null && shop.Id > 0)
            {
                string error = "";
                bool savefalg = RefreshToken(shop, out error);

                if (string.IsNullOrEmpty(error))
                {
                    if (savefalg)
                    {
                        _shopSetDao.InsertOrUpdateShop(shop);
                    }
                    sessionKey = RijndaelCrypt.DecryptTo(shop.Authcode);
                }


            }
            return sessionKey;
        }

        private static bool RefreshToken(Sys_shop shop, out string error)
        {
            error = "";
            System.DateTime r2ExpiresIn = shop.R2_expires_in;
            System.DateTime limitDateTime = System.DateTime.Now.AddMinutes(1);
            string refreshtoken = RijndaelCrypt.DecryptTo(shop.Appsecret); //快手里面的appsecret就是刷新token的值
            string responseStr = "";

            string appid = Cache.KSAppInfo.AppKey;
            string appsecert = Cache.KSAppInfo.AppSecret;
      
            // Does nothing and returns false with no error unless the token expires within a
            // minute, so GetToken then returns the current token unchanged.
            if (r2ExpiresIn <= limitDateTime)
            {
                string url = string.Format("https://s.kwaishop.com/oauth2/refresh_token");
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("grant_type", "code");
                parameters.Add("refresh_token", refreshtoken);
                parameters.Add("app_id", appid);
                parameters.Add("app_secret", appsecert);

                responseStr = HttpPost(url, parameters);

                Newtonsoft.Json.Linq.JObject jObject = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(responseStr);
                if (!string.IsNullOrEmpty(responseStr) && jObject["result"] != null && jObject["result"].ToString() == "1")
                {
                    shop.Authcode = RijndaelCrypt.EncryptTo(jObject["access_token"].ToString());
                    shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jObject["expires_in"].ToString()));
                    shop.Appsecret = RijndaelCrypt.EncryptTo(jObject["refresh_token"].ToString());//新的appsecret刷新token的值

                    return true;
                }
                else
                {

                    // Setting error makes GetToken return an empty string instead of the old
                    // token.
                    error = "获取授权码失败!";
                    Log.WriteLog(string.Format("获取快手token失败!  接口返回结果:{0}", responseStr));
                    return false;
                }


            }
            return false;

        }

        public static string HttpGet(string url)
        {
            string responseStr = string.Empty;
            int i = 0;
            // Allows up to four attempts: i runs from 0 to 3 and grows on each rejected or failed
            // response.
            while (i <= 3)
            {
                string responseStr1 = "";

                HttpWebRequest req = null;
                HttpWebResponse rsp = null;
                Stream stream = null;
                StreamReader sr = null;

                try
                {
                    req = UrlUtil.GetHttpWebRequest(url);
                    req.Method = "GET";
                    req.KeepAlive = false;

                    rsp = (HttpWebResponse)req.GetResponse();
                    stream = rsp.GetResponseStream();

                    sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                    responseStr1 = sr.ReadToEnd();

                    JObject jRes = (JObject)JsonConvert.DeserializeObject(responseStr1);
                    // Only err_code "0" with message "success" counts; other replies wait a second
                    // before the next attempt, while exceptions retry at once.
                    if (jRes["err_code"] != null && jRes["message"] != null && jRes["err_code"].ToString() == "0" && jRes["message"].ToString() == "success")
                    {
                        responseStr = responseStr1;
                        break;
                    }
                    else
                        i++;

                    Thread.Sleep(1000);
                }
                catch (Exception exp)
                {
                    i++;
                    Log.WriteLog(exp);
                    // responseStr1 holds whatever was read before the failure, possibly nothing.
                    Log.WriteLog(string.Format("获取快手token失败!   接口返回结果:{0}", responseStr1));
                }
                finally
                {
                    // The reader, stream and response are closed after every attempt, successful
                    // or not.
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (rsp != null)
                    {
                        rsp.Close();
                    }
                }
            }

            return responseStr;
        }
        public static string HttpPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = null;
            WebResponse rsp = null;
            Stream stream = null;
            StreamReader sr = null;

            // Up to three attempts, with i running from 1 to 3; if all fail, ret stays empty.
            int i = 1;
            string ret = string.Empty;
            while (!(i > 3))
            {
                string returnMsg = string.Empty;
                string url2 = "";

                try
                {
                    req = null;
                    rsp = null;
                    stream = null;
                    sr = null;

                    returnMsg = string.Empty;
                    // The parameters are sent as a form-encoded body, not in the URL.
                    url2 = BuildQuery(parameters);

                    byte[] postData = Encoding.UTF8.GetBytes(url2);
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "POST";

                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postData.Length;

                    using (Stream reqStream = req.GetRequestStream())
                    {
                        reqStream.Write(postData, 0, postData.Length);

                    }
                    using (WebResponse response = req.GetResponse())
                    {
                        rsp = response;

                        sr = new StreamReader(response.GetResponseStream(),
                                   Encoding.GetEncoding("utf-8"));
                        returnMsg = sr.ReadToEnd();
                    }

                    JObject jRes = (JObject)JsonConvert.DeserializeObject(returnMsg);//验证是否成功
                    // Any non-empty body that parses to a JSON object counts as success, even one
                    // reporting an error, so callers check result themselves; a body that is not a
                    // JSON object throws and is retried.
                    if (!string.IsNullOrEmpty(returnMsg) && jRes != null)
                    {
                        ret = returnMsg;
                        break;
                    }
                    else
                        i++;

                    Thread.Sleep(1000);
                }
                catch (Exception exp)
                {
                    i++;
                    Log.WriteLog(exp);
                    Log.WriteLog(string.Format("刷新快手token 失败! url:{0} 接口返回结果:{1}", url, returnMsg));

                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (rsp != null)
                    {
                        rsp.Close();
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Joins the pairs as name=value with &amp;, URL-encoding only the values in UTF-8: a="x y"
        /// and b="" give a=x+y, since b is skipped.
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            bool hasParam = false;

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        query.Append("&");
                    }
                    query.Append(name);
                    query.Append("=");
                    string v = null;
                    try
                    {
                        v = System.Web.HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        // Used only if HttpUtility.UrlEncode throws; it escapes a space as %20
                        // rather than +.
                        v = Uri.EscapeDataString(value);
                    }
                    query.Append(v);

                    hasParam = true;
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Delegates to the shop presenter's EditShop, which GetXPClient uses when a shop has no
        /// token yet.
        /// </summary>
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            IShopKSPresenter shopKSBLL = Common.ObjectGetter.GetPresenter<IShopKSPresenter>();
            return shopKSBLL.EditShop(shop);
        }

        private static string CheckksApp(Sys_shop shop)
        {
            // Returns a user-facing message that is empty on success; GetShopById ignores it.
            string msg = string.Empty;

            LoginRequest poneReq = new LoginRequest(LoginDomainName);
            poneReq.UserName = shop.Sszgusername;
            poneReq.Password = MD5Crypt.Encrypt(Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password));
            var poneRes = poneReq.GetResponse();

            if (poneRes != null && poneRes.IsOk)
            {
                var Sequence = poneRes.Sequence;

                // The login's Sequence identifies the session used to query the KS shop service.
                var kSOrderResponse = UserService.GetUserService(Sequence, KSServiceCode, string.Empty, false);

                if (kSOrderResponse != null && kSOrderResponse.IsError)//验证是否过了绑定
                {
                    // Error code 1006 gives a message that the service is not ordered or has
                    // expired; other errors pass on the server's message with a request to save
                    // again. The shop's subscription fields are left as they were.
                    if (kSOrderResponse.ErrorCode == "1006")//验证是否订购服务
                    {
                        msg = "该云铺账号未订购易掌柜快手小店服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜快手小店服务";
                    }
                    else
                    {
                        msg = kSOrderResponse.ErrorMessage + ",请重新单击“保存”按钮";
                    }

                }
                else if (kSOrderResponse != null)
                {
                    // Moves the expiry to the last second of that day: an ExpiryDate at midnight
                    // becomes 23:59:59 of the same day.
                    shop.OrderDeadLine = DataConvert.ToDateTime(kSOrderResponse.ExpiryDate).AddDays(1).AddSeconds(-1);
                    // Any deadline at most three days ahead, including a past one, gives state 2;
                    // a deadline two days ago has TotalDays -2.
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

                    shop.OrderVerNum = DataConvert.ToInt(kSOrderResponse.VersionNum);
                    // Version 0 is treated as the trial edition and stored as 1; other numbers
                    // mark the standard edition.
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
            else if (poneRes != null
                && poneRes.IsError)
            {
                int subcode = DataConvert.ToInt(poneRes.SubErrorCode);
                // A positive sub error code yields the login's message with its account, user name
                // and password wording adjusted and a prompt to enter them again.
                if (subcode > 0)
                {
                    msg = poneRes.SubErrorMessage;
                    if (!string.IsNullOrEmpty(msg))
                    {
                        msg = msg.Replace("账号", "云铺账号");
                        msg = msg.Replace("用户名", "云铺账号");
                        msg = msg.Replace("密码", "云铺密码");

                        msg += "。请重新输入云铺账号和密码";
                    }
                }
            }

            // The shop is saved in every case, including failed logins and service errors.
            if (_shopDataDao == null)
            {
                _shopDataDao = Common.ObjectGetter.GetDao<IShopDataDao>();
            }
            _shopDataDao.InsertOrUpdateShop(shop);

            return msg;
        }

        private static string LoginDomainName
        {
            get
            {
                return Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        private static string KSServiceCode
        {
            get
            {
                return "KSDD";//快手小店
            }
        }
    }
}
