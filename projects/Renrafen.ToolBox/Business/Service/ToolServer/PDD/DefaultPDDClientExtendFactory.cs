/*
 * Builds DefaultPDDClientExtend instances for PDD shops and keeps their stored access tokens
 * current. The shop-id overloads of GetPDDClient load the shop through a lazily created
 * IShopSetDao, accept only certain Sysid values, call ReGetAuthCode when Appkey is empty, then
 * take a session token from GetSession and pass it to a client aimed at PddAppInfo.RequestUrl or
 * PddAppInfo.TransRequestUrl. GetSession refreshes the token when it is missing, close to expiry
 * or forced, writes the new values onto the shop, reports them to PddAppInfo.AuthCodeUrl and saves
 * the shop. The static locks, _isWait and _waitCount let one caller refresh while concurrent
 * callers reload the saved shop. GetPDDDzmdRefreshToken and DownloadOrderInfo are separate paths:
 * the first requests an access token from the trans URL, the second logs in and stores the user's
 * ORDER_PDD service term.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Service.Cache;
using ApiLogin = Renrafen.ApiClient.Request.Login;
using OBLALIA.Response;
using OBLALIA.Request;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    internal static class DefaultPDDClientExtendFactory
    {
        /// <summary>
        /// The shop-id overloads pass these in the orgName and userKey slots of the client
        /// constructor; the appkey overload supplies its own key but still uses this secret.
        /// </summary>
        private const string PddAppKey = "YOUR_PDD_APP_KEY";
        private const string PddAppSecret = "YOUR_PDD_APP_SECRET";

        /// <summary>
        /// Set by GetShopById; GetSession later calls this field directly, which works because
        /// every caller of GetSession has first loaded the shop through GetShopById.
        /// </summary>
        private static IShopSetDao _shopSetDao = null;
        /// <summary>
        /// Created on first use in DownloadOrderInfo.
        /// </summary>
        private static IShopDataDao _shopDataDao = null;
        /// <summary>
        /// Serialises shop lookup in the one- and three-argument shop overloads and guards the
        /// whole token refresh block in GetSession.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Guards only the increments and decrements of _waitCount.
        /// </summary>
        private static object _lockCount = new object();
        /// <summary>
        /// Set by the caller that performs a refresh; callers that enter the refresh block while it
        /// is set reload the shop instead of refreshing again.
        /// </summary>
        private static bool _isWait = false;
        /// <summary>
        /// Number of GetSession callers queued on or inside the refresh block; _isWait is cleared
        /// when a call ends with this at zero.
        /// </summary>
        private static int _waitCount = 0;
        /// <summary>
        /// 获取拼多多订单账号
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        static Sys_shop GetShopById(int shopId)
        {
            // The DAO is fetched once and cached in the static field.
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            var shop = _shopSetDao.GetShopById(shopId);
            if (shop == null)
            {
                var success = ReGetAuthCode(shop);
                if (success)
                {
                    return shop;
                }
            }
            return shop;
        }

        /// <summary>
        /// 得到拼多多的客户端
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <returns></returns>
        public static DefaultPDDClientExtend GetPDDClient(int shopId)
        {
            // Stays null when shopId is positive but the shop is missing or its Sysid is not 26; a
            // shopId of 0 or less gives a client with an empty session.
            DefaultPDDClientExtend client = null;
            if (shopId > 0)
            {
                Sys_shop shop = null;
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }
                if (shop != null && shop.Sysid == 26)
                {
                    string session;

                    // Only an empty Appkey triggers ReGetAuthCode here, and its result is ignored;
                    // GetSession is consulted either way and may still refresh or return null.
                    if (string.IsNullOrEmpty(shop.Appkey))
                    {
                        //重新获取授权码，保存进去
                        ReGetAuthCode(shop);
                    }
                    //如果为空，再去获取
                    session = GetSession(shop);
                    // The session token goes into the userEncryptKey slot and the password is
                    // empty; both branches of this overload target RequestUrl.
                    client = new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, session, "");
                }
            }
            else
            {
                client = new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, "", "");
            }
            return client;
        }

        /// <summary>
        /// 得到拼多多的客户端
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="needRefresh">是否刷新授权</param>
        /// <returns></returns>
        public static DefaultPDDClientExtend GetPDDClient(int shopId, bool needRefresh)
        {
            DefaultPDDClientExtend client = null;
            // Unlike the one- and three-argument overloads, a shopId of 0 or less returns null
            // here instead of a sessionless client.
            if (shopId > 0)
            {
                // Here the lookup is not wrapped in _lockObj.
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 26)
                {
                    string session;

                    // This overload also calls ReGetAuthCode when the stored refresh token
                    // (Appsecret) is empty.
                    if (string.IsNullOrEmpty(shop.Appkey)
                    || string.IsNullOrEmpty(shop.Appsecret))
                    {
                        //重新获取授权码，保存进去
                        ReGetAuthCode(shop);
                    }
                    //如果为空，再去获取
                    session = GetSession(shop, needRefresh);
                    // With needRefresh true, GetSession requests a new token even when the stored
                    // one is still valid.
                    client = new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, session, "");
                }
            }
            return client;
        }


        /// <summary>
        /// Builds a trans-URL client from a caller-supplied app key and token, with no shop lookup
        /// or refresh. When isShare is true the token arrives encrypted and is decrypted with
        /// RijndaelCrypt first. The Sszgpassword fills the password slot.
        /// </summary>
        public static DefaultPDDClientExtend GetPDDClient(string appkey, string token, bool isShare)
        {
            DefaultPDDClientExtend client = null;
            if (isShare)
            {
                token = RijndaelCrypt.DecryptTo(token);
            }
            client = new DefaultPDDClientExtend(PddAppInfo.TransRequestUrl, appkey, PddAppSecret, token, CommWebRequestInfo.GetSszgpassword());
            return client;
        }


        /// <summary>
        /// Requests a new access token from TransRequestUrl with a GET whose query carries the app
        /// key, the refresh token and the Sszgpassword. Returns access_token from the decrypted
        /// JSON reply, or an empty string when no token is obtained.
        /// </summary>
        public static string GetPDDDzmdRefreshToken(string appkey, string refreshToken)
        {
            try
            {
                string baseUrl = PddAppInfo.TransRequestUrl;
                string body = "client_id=" + appkey + "&type=reflushToken&refresh_token=" + refreshToken + "&grant_type=refresh_token&sszgpassword=" + CommWebRequestInfo.GetSszgpassword();
                baseUrl = baseUrl + "?" + body;
                int reqCount = 0;
                HttpWebRequest webRequest = null;
                WebResponse response = null;
                Stream reqStream = null;
                StreamReader sr = null;
                // The outer loop repeats only while response is still null, which happens when
                // GetResponse throws; reqCount is pre-incremented before the comparison with 3, so
                // there are at most four passes, each with up to three inner attempts.
                do
                {
                    webRequest = null;
                    response = null;
                    reqStream = null;
                    sr = null;
                    try
                    {
                        string responseContent = string.Empty;
                        // Up to three attempts per pass, stopping early once the decrypted body is
                        // non-empty and lacks the system-busy text; a one-second pause follows
                        // each rejected reply, including the third.
                        for (int i = 1; i <= 3; i++)
                        {
                            webRequest = WebRequest.Create(baseUrl) as HttpWebRequest;
                            webRequest.Method = "GET";
                            webRequest.ContentType = "application/json";//设置或者获取commth信息
                            // The using block disposes the response, but the variable keeps its
                            // reference, so the outer while sees it as non-null and the finally
                            // block closes it again.
                            using (response = webRequest.GetResponse())
                            {
                                sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                responseContent = sr.ReadToEnd();
                                // The reply body is encrypted, so it is decrypted before the busy
                                // check and the JSON parse.
                                responseContent = RijndaelCrypt.DecryptTo(responseContent);
                            }
                            if (!string.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                        // After three busy replies, the last body is still non-empty and is parsed
                        // anyway.
                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            var success = true;
                            JObject jObject = (JObject)JsonConvert.DeserializeObject(responseContent);
                            JValue errorJv = (JValue)jObject["error_response"];
                            if (errorJv != null)
                            {
                                // A logged error_msg blocks the token read; the pass then ends
                                // with response set, so no further pass is made.
                                JValue errorMsgJv = (JValue)jObject["error_response"]["error_msg"];
                                if (errorMsgJv != null)
                                {
                                    Log.WriteLog(DataConvert.ToString(errorMsgJv.Value));
                                    success = false;
                                }
                            }
                            if (success)
                            {
                                JValue accessJv = (JValue)jObject["access_token"];
                                if (accessJv != null)
                                {
                                    // If access_token is absent, nothing is returned from this
                                    // pass and the outer loop ends because response is set.
                                    return DataConvert.ToString(accessJv.Value);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions inside a pass are logged and do not end the method; the while
                        // condition decides whether another pass follows.
                        Log.WriteLog(ex);
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                            sr.Dispose();
                        }
                        if (reqStream != null)
                        {
                            reqStream.Close();
                            reqStream.Dispose();
                        }
                        if (response != null)
                        {
                            response.Close();
                        }
                    }
                } while (response == null && (++reqCount) <= 3);
            }
            catch (Exception ex)
            {
                // Anything thrown outside the per-pass handler is logged and also ends in the
                // empty string below.
                Log.WriteLog("自动获取授权信息失败");
                Log.WriteLog(ex);
            }
            return "";
        }




        /// <summary>
        /// 得到拼多多的客户端
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="isTrans">是否走中转地址</param>
        /// <param name="needRefresh">是否刷新授权</param>
        /// <returns></returns>
        public static DefaultPDDClientExtend GetPDDClient(int shopId, bool isTrans, bool needRefresh)
        {
            DefaultPDDClientExtend client = null;
            // Read on every call, even when isTrans is false and the value goes unused.
            string sszgpassword = CommWebRequestInfo.GetSszgpassword();

            if (shopId > 0)
            {
                Sys_shop shop = null;
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }
                // This overload also accepts Sysid 57 besides 26; any other shop leaves the client
                // null.
                if (shop != null && (shop.Sysid == 26 || shop.Sysid == 57))
                {
                    string session;

                    if (string.IsNullOrEmpty(shop.Appkey))
                    {
                        //重新获取授权码，保存进去
                        ReGetAuthCode(shop);
                    }
                    //如果为空，再去获取
                    session = GetSession(shop, needRefresh);
                    // isTrans selects TransRequestUrl with the Sszgpassword as password; otherwise
                    // the client matches the one-argument overload, with RequestUrl and an empty
                    // password.
                    if (isTrans)
                    {
                        client = new DefaultPDDClientExtend(PddAppInfo.TransRequestUrl, PddAppKey, PddAppSecret, session, sszgpassword);
                    }
                    else
                    {
                        client = new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, session, "");
                    }
                }
            }
            else
            {
                // A shopId of 0 or less still yields a client, with an empty session, on whichever
                // URL isTrans selects.
                if (isTrans)
                {
                    client = new DefaultPDDClientExtend(PddAppInfo.TransRequestUrl, PddAppKey, PddAppSecret, "", sszgpassword);
                }
                else
                {
                    client = new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, "", "");
                }
            }
            return client;
        }

        /// <summary>
        /// 登录域名
        /// </summary>
        static string LoginDomainName
        {
            get
            {
                // Read from configuration on each access; DownloadOrderInfo uses it as the login
                // request's domain.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        static string BELTETRAServiceCode
        {
            get
            {
                // Same value as PDDServiceCode in APIPDDOrderService; DownloadOrderInfo passes it
                // to UserService.GetUserService.
                return "ORDER_PDD";
            }
        }
        /// <summary>
        /// 获取拼多多的SessionKey
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        static string GetSession(Sys_shop shop)
        {
            // Refreshes only when the stored token is missing or near expiry, never forced.
            return GetSession(shop, false);
        }

        /// <summary>
        /// Returns the refresh response only when its Response body is present. A null response, an
        /// empty body or any exception all give null, which GetSession counts as a failed attempt.
        /// </summary>
        public static PddPopAuthTokenRefreshResponse pddPopAuthTokenRefresh(string refreshToken)
        {
            try
            {
                var clientExtend = new APINewPDDOrderService();
                pddPopAuthTokenRefreshRequest request = new pddPopAuthTokenRefreshRequest();
                request.refresh_token = refreshToken;
                //执行并获取结果
                PddPopAuthTokenRefreshResponse response = clientExtend.PddPopAuthTokenRefresh(request);
                if (response != null && response.Response != null)
                {
                    return response;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Expects a non-null response, as GetSession ensures. It returns false only when Response
        /// is null; a rejected report to AuthCodeUrl is logged, but the call still returns true and
        /// the shop keeps the new values.
        /// </summary>
        public static bool pddPopAuthTokenRefresh(PddPopAuthTokenRefreshResponse response, ref Sys_shop shop)
        {
            bool success = true;
            if (response.Response != null)
                {
                    // Appkey holds the access token, and Appsecret holds the refresh token
                    // encrypted with RijndaelCrypt, which GetSession decrypts for the next
                    // refresh.
                    shop.Appkey = response.Response.access_token;
                    shop.UserId = DataConvert.ToLong(response.Response.owner_id);
                    // expires_in counts seconds from now by the local clock; for example, 86400
                    // sets expiry one day ahead, and GetSession refreshes again once less than an
                    // hour of that remains.
                    shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(response.Response.expires_in));//返回的是秒
                    shop.Appsecret = RijndaelCrypt.EncryptTo(response.Response.refresh_token);//刷新令牌写入字段内

                    // Sends Username as PddID, the expiry's default string form, the
                    // already-encrypted refresh token, the access token encrypted here, and UserId
                    // as Ucode.
                    string url = PddAppInfo.AuthCodeUrl + "?renrafenPassword=" + CommWebRequestInfo.GetSszgpassword() + "&method=SSSet" +
                                           "&PddID=" + shop.Username + "&ExpireTime=" + shop.R2_expires_in.ToString() + "&Refresh_token=" + shop.Appsecret +
                                           "&Access_token=" + RijndaelCrypt.EncryptTo(shop.Appkey) + "&Ucode=" + shop.UserId.ToString();

                    string result = CommWebRequestInfo.DoGet(url);
                    // Only the exact reply "true" counts as accepted.
                    if (result != "true")
                    {
                        Log.WriteLog("提交失败:" + PddAppInfo.AuthCodeUrl);
                    }
                }
                else
                {
                    success = false;
                }
            return success;
        }


        /// <summary>
        /// 获取拼多多的SessionKey
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static string GetSession(Sys_shop shop, bool needRefresh)
        {
            string sessionKey = null;
            if (shop == null)
            {
                //重新获取授权码
                var presenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();
                var success = presenter.EditShop(shop);
                if (success)
                {
                    return shop.Appkey;
                }
                return sessionKey;
            }
            // A refresh is needed if any of these holds: no access token, a UserId of 0, no
            // recorded expiry, expiry within one hour, or a forced refresh. For example, at 10:00
            // an expiry of 10:45 qualifies and 11:30 does not.
            if ((string.IsNullOrEmpty(shop.Appkey) || shop.UserId == 0 || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now.AddHours(1))
                || needRefresh)//更新时间
            {
                // Incremented before waiting on _lockObj and decremented after leaving it, so the
                // count includes callers queued behind the refresh.
                lock (_lockCount)
                {
                    _waitCount++;
                }
                lock (_lockObj)
                {
                    // Only a caller that finds _isWait false refreshes; callers queued behind it
                    // find it set and reload the shop instead, picking up whatever token the first
                    // caller saved.
                    if (!_isWait)
                    {
                        try
                        {
                            _isWait = true;
                            PddPopAuthTokenRefreshResponse response = null;
                            try
                            {
                                // Up to three refresh calls, each using the decrypted stored
                                // refresh token, with a one-second pause after each null result.
                                for (int i = 1; i <= 3; i++)
                                {
                                    response = pddPopAuthTokenRefresh(RijndaelCrypt.DecryptTo(shop.Appsecret));
                                    if (response != null)
                                    {
                                        break;
                                    }
                                    Thread.Sleep(1000);
                                }
                                // If all three attempts return null, nothing is saved and the old
                                // Appkey, if any, is what GetSession returns.
                                if (response != null)
                                {
                                    //保存授权信息
                                    var success = pddPopAuthTokenRefresh(response,ref shop);
                                    if (success)
                                    {
                                        // Saving here is what lets queued callers read the new
                                        // token when they reload the shop below.
                                        _shopSetDao.InsertOrUpdateShop(shop);
                                    }
                                    else
                                    {
                                        var presenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();
                                        var nsuccess = presenter.EditShop(shop);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                            }
                        }
                        catch (Exception ex)
                        {
                            //重新获取授权码
                            var presenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();
                            var success = presenter.EditShop(shop);
                            Log.WriteLog("自动获取授权信息失败");
                            Log.WriteLog(ex);
                        }
                    }
                    else
                    {
                        // The reloaded shop replaces only the local reference, so its Appkey is
                        // what this caller returns.
                        shop = _shopSetDao.GetShopById(shop.Id);
                    }
                }
                lock (_lockCount)
                {
                    _waitCount--;
                }
            }
            // When no caller remains in the refresh path, _isWait is cleared so the next caller
            // needing a refresh performs it rather than reloading.
            if (_waitCount == 0)
            {
                _isWait = false;
            }
            // Returns the current or refreshed access token, or null when the shop still has none.
            if (!string.IsNullOrEmpty(shop.Appkey))
            {
                return shop.Appkey;
            }
            return sessionKey;
        }

        /// <summary>
        /// Applies a JSON token reply to the shop. A logged error_msg under error_response makes it
        /// return false. Otherwise it copies access_token, expires_in, refresh_token (encrypted)
        /// and owner_id where present, then reports them to AuthCodeUrl as pddPopAuthTokenRefresh
        /// does.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool success = true;
            JObject jObject = (JObject)JsonConvert.DeserializeObject(responseContent);
            JValue errorJv = (JValue)jObject["error_response"];
            if (errorJv != null)
            {
                JValue errorMsgJv = (JValue)jObject["error_response"]["error_msg"];
                if (errorMsgJv != null)
                {
                    Log.WriteLog(DataConvert.ToString(errorMsgJv.Value));
                    success = false;
                }
            }
            if (success)
            {
                JValue accessJv = (JValue)jObject["access_token"];
                if (accessJv != null)
                {
                    shop.Appkey = DataConvert.ToString(accessJv.Value);
                }

                JValue expireJv = (JValue)jObject["expires_in"];
                if (expireJv != null)
                {
                    // Expiry here counts from TaobaoTime, unlike pddPopAuthTokenRefresh, which
                    // adds seconds to DateTime.Now.
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(expireJv.Value)));//返回的是秒
                }
                JValue refreshTokenJv = (JValue)jObject["refresh_token"];
                if (refreshTokenJv != null)
                {
                    shop.Appsecret = RijndaelCrypt.EncryptTo(DataConvert.ToString(refreshTokenJv.Value));
                }
                JValue ownerJv = (JValue)jObject["owner_id"];
                if (ownerJv != null)
                {
                    shop.UserId = DataConvert.ToLong(ownerJv.Value);
                }


                string url = PddAppInfo.AuthCodeUrl + "?renrafenPassword=" + CommWebRequestInfo.GetSszgpassword() + "&method=SSSet" +
                                       "&PddID=" + shop.Username + "&ExpireTime=" + shop.R2_expires_in.ToString() + "&Refresh_token=" + shop.Appsecret +
                                       "&Access_token=" + RijndaelCrypt.EncryptTo(shop.Appkey) + "&Ucode=" + shop.UserId.ToString();

                string result = CommWebRequestInfo.DoGet(url);
                if (result != "true")
                {
                    Log.WriteLog("提交失败:" + PddAppInfo.AuthCodeUrl);
                }
            }
            return success;
        }

        /// <summary>
        /// 下载用户的订单信息
        /// </summary>
        /// <param name="shop"></param>
        internal static void DownloadOrderInfo(Sys_shop shop)
        {
            // Logs in with the shop's Sszgusername and its stored password, decrypted and then
            // MD5-hashed; the returned Sequence identifies the user to UserService.
            var request = new ApiLogin.LoginRequest(LoginDomainName);
            request.UserName = shop.Sszgusername;
            request.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            var response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                GetUserServiceResponse nsp = UserService.GetUserService(sequence, BELTETRAServiceCode, string.Empty, false);
                // Error code 1006 and any other service error leave the shop's order fields as
                // they were.
                if (nsp != null && nsp.IsError)
                {
                    if (nsp.ErrorCode == "1006")
                    {
                        //"该用户还没有购买服务"
                    }
                    else
                    {
                        //"未知错误-" 
                    }
                }
                else if (nsp != null)
                {
                    shop.OrderDeadLine = nsp.ExpiryDate.ToDateTime();
                    // Days left decide the state: 3 or fewer give 2, and a later deadline gives 1.
                    // For example, 2.5 days left gives 2 and 10 days left gives 1.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        shop.OrderState = 2;//即将到期
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    {
                        shop.OrderState = 1;//正常使用
                    }
                    else
                    {
                        shop.OrderState = 0;//已到期
                    }
                    shop.OrderVerNum = nsp.VersionNum.ToInt();

                    // A VersionNum of 0 is stored as 1 with the trial label; any other number is
                    // kept with the standard label.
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
            else if (response != null && response.IsError)
            {
                //获取用户服务期失败
            }
            // The shop is saved through IShopDataDao whether or not the login and service lookup
            // succeeded.
            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            }
            _shopDataDao.InsertOrUpdateShop(shop);
        }
        /// <summary>
        /// 重新获取授权码
        /// </summary>
        /// <param name="shop"></param>
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            //重新获取授权码
            var presenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();
            // GetShopById uses the returned bool, while the GetPDDClient overloads ignore it.
            var success = presenter.EditShop(shop);
            return success;
        }
    }
}
