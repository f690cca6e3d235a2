/*
 * Builds API clients for shops of two platform types and keeps each shop's stored access token
 * usable, renewing it when it is missing, close to expiry or a refresh is asked for. GetXPClient
 * loads the shop under a shared lock and asks a presenter to re-authorize when no token is stored.
 * It then calls GetSession, which either decrypts the stored token or refreshes it through signed
 * HTTP calls, saves the shop and then decrypts the result. Refreshed tokens and expiries are
 * written back onto the shop object encrypted and persisted through the shop DAO, which
 * GetShopById creates on first use, so the refresh paths rely on GetShopById having run first.
 * Static lock objects, a counter of waiting threads and the id of the shop being refreshed are
 * shared by all threads, so concurrent callers for one shop do not repeat a refresh, while
 * separate helpers map shops to view entities and fetch subscription data.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.DYXDCJDD;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Business.IPresenter.Shop;
namespace Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR
{
    /// <summary>
    /// 默认的连接客户端工厂类
    /// </summary>
    internal static class DefaultMELLEDORClientExtendFactory
    {
        #region 方法

        /// <summary>
        /// 根据店铺ID获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            // The DAO is created lazily on first use, and this is the only place _shopSetDao is
            // set; GetSession and GetToken use the field directly and depend on this method having
            // run at least once.
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// 获取小旺连接客户端
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static DefaultMELLEDORClientExtend GetXPClient(int shopId)
        {
            // Stays null, and is returned as null, when shopId is not positive, the shop is not
            // found, or its Sysid is neither of the two supported platform types.
            DefaultMELLEDORClientExtend melledorClient = null;
            if (shopId > 0)
            {
                DbEntity.Sys_shop shop = null;
                // Shop reads share _lockObj with the token refresh in GetSession, so a read cannot
                // overlap a refresh that holds the lock.
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }
                if (shop != null && (shop.Sysid == (int)EnumHelper.PlatType.melledor || shop.Sysid == (int)EnumHelper.PlatType.DYXDCJDD))
                {
                    string session = "";
                    // With no stored token, the platform's presenter is asked to re-authorize
                    // before a session is read.
                    if (string.IsNullOrEmpty(shop.Authcode))
                    {
                        ReGetAuthCode(shop);
                    }
                    // This overload never forces a refresh; GetSession renews only when the stored
                    // expiry is unset or within an hour.
                    session = GetSession(shop);
                    if (shop.Sysid == (int)EnumHelper.PlatType.DYXDCJDD)
                    {
                        // Cross-border shops use their own app credentials and request address.
                        // All other shops use the MELLEDORAppInfo set.
                        melledorClient = new DefaultMELLEDORClientExtend(Business.Service.Cache.DYXDCJDDAppInfo.ReqURL, Business.Service.Cache.DYXDCJDDAppInfo.Application_AppKey, Business.Service.Cache.DYXDCJDDAppInfo.Application_AppSecret, session);
                    }
                    else
                    {
                        melledorClient = new DefaultMELLEDORClientExtend(Business.Service.Cache.MELLEDORAppInfo.ReqURL, Business.Service.Cache.MELLEDORAppInfo.Application_AppKey, Business.Service.Cache.MELLEDORAppInfo.Application_AppSecret, session);
                    }
                }
            }

            return melledorClient;
        }

        /// <summary>
        /// 获取小旺连接客户端
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="isTrans">true长连接 false短连接</param>
        /// <returns></returns>
        public static DefaultMELLEDORClientExtend GetXPClient(int shopId, bool isTrans, bool needRefresh)
        {
            DefaultMELLEDORClientExtend melledorClient = null;
            if (shopId > 0)
            {
                DbEntity.Sys_shop shop = null;
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }
                if (shop != null && (shop.Sysid == (int)EnumHelper.PlatType.melledor || shop.Sysid == (int)EnumHelper.PlatType.DYXDCJDD))
                {
                    string session = "";
                    //未授权情况再次获取授权
                    if (string.IsNullOrEmpty(shop.Authcode))
                    {
                        ReGetAuthCode(shop);
                    }
                    // needRefresh is passed through, and when true GetSession renews the token
                    // even if its expiry is far away.
                    session = GetSession(shop, needRefresh);
                    if (shop.Sysid == (int)EnumHelper.PlatType.DYXDCJDD)
                    {
                        melledorClient = new DefaultMELLEDORClientExtend(Business.Service.Cache.DYXDCJDDAppInfo.ReqURL, Business.Service.Cache.DYXDCJDDAppInfo.Application_AppKey, Business.Service.Cache.DYXDCJDDAppInfo.Application_AppSecret, session);
                    }
                    else
                    {
                        melledorClient = new DefaultMELLEDORClientExtend(Business.Service.Cache.MELLEDORAppInfo.ReqURL, Business.Service.Cache.MELLEDORAppInfo.Application_AppKey, Business.Service.Cache.MELLEDORAppInfo.Application_AppSecret, session);
                    }
                }
            }

            return melledorClient;
        }

        /// <summary>
        /// 根据店铺ID获取TOP Session
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static string GetSession(DbEntity.Sys_shop shop)
        {
            // Same as the two-argument form with needRefresh false.
            return GetSession(shop, false);
        }

        /// <summary>
        /// 根据店铺ID获取TOP Session
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static string GetSession(DbEntity.Sys_shop shop, bool needRefresh)
        {
            // The two branches follow the same steps, but this one uses the DYXDCJDD presenter and
            // the refresh helpers of DefaultDYXDCJDDClientExtendFactory, while the else branch
            // uses the MELLEDOR presenter and this class's own helpers.
            if (shop.Sysid == (int)EnumHelper.PlatType.DYXDCJDD)
            {
                if (shop == null)
                {
                    return "";
                }
                string authCode = null;
                #region 自动获取授权信息逻辑
                //如果没有授权信息则授权
                if (string.IsNullOrEmpty(shop.Authcode))
                {
                    // For a shop with no token, the presenter edits it; on success the shop is
                    // read again and its new encrypted token is decrypted and returned.
                    IShopDYXDCJDDPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                    bool bResult = shopMELLEDORPresenter.EditShop(shop);
                    if (bResult)
                    {
                        //然后重新获取下店铺信息
                        shop = DefaultDYXDCJDDClientExtendFactory.GetShopById(shop.Id);
                        return RijndaelCrypt.DecryptTo(shop.Authcode);
                    }
                    else
                    {
                        // authCode is never assigned, so a failed re-authorization returns null
                        // rather than an empty string.
                        return authCode;
                    }
                }
                else
                    //小于一小时的强制刷新access_token
                    if ((string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == default(DateTime) || shop.R2_expires_in <= DateTime.Now.AddHours(1)) || needRefresh)
                    {
                        // _waitCount counts the threads inside this refresh block. The first
                        // thread to take _lockObj sets _isWait, records its shop and does the
                        // refresh. Threads for that same shop that arrive while _isWait is set only
                        // reload the shop from the database, so a burst of callers does one refresh
                        // per shop. _isWait is cleared once the count
                        // drops back to zero.
                        lock (_lockCount)
                        {
                            _waitCount++;
                        }
                        lock (_lockObj)
                        {
                            // A thread refreshes when no refresh is marked as running or the
                            // marked one is for another shop; for example, threads A and B for
                            // shop 5 both see an expiring token, A takes the lock and refreshes,
                            // and B, entering after A with _isWait still set and _waitShopId 5,
                            // only reloads shop 5 and gets the token A saved.
                            if (!_isWait || _waitShopId != shop.Id)
                            {
                                try
                                {
                                    _isWait = true;
                                    _waitShopId = shop.Id;
                                    // On success the helper overwrites the shop's encrypted token,
                                    // both expiries, the encrypted refresh token and Appkey in the
                                    // object passed by ref; nothing is saved yet.
                                    bool isTrue = DefaultDYXDCJDDClientExtendFactory.AuthTokenRefresh(ref shop);

                                    if (isTrue)
                                    {
                                        // The refreshed shop is saved only when this second call
                                        // also returns true.
                                        bool popTrue = DefaultDYXDCJDDClientExtendFactory.DYXDCJDDPopAuthTokenRefresh(shop);
                                        if (popTrue)
                                        {
                                            _shopSetDao.InsertOrUpdateShop(shop);
                                        }
                                        else
                                        {
                                            //需要重新授权并设置shop对象的值
                                            IShopDYXDCJDDPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                                            // When the second call fails, the presenter is asked
                                            // to re-authorize the shop; its result is not used.
                                            bool bResult = shopMELLEDORPresenter.EditShop(shop);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception from the refresh also triggers a presenter
                                    // re-authorization, and both a message and the exception are
                                    // logged.
                                    IShopDYXDCJDDPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                                    bool bResult = shopMELLEDORPresenter.EditShop(shop);
                                    //授权失败
                                    Log.WriteLog("自动获取授权信息失败");
                                    Log.WriteLog(ex);
                                }
                            }
                            else
                            {
                                // A thread that finds the same shop's refresh already marked takes
                                // the shop from the database instead, picking up whatever that
                                // refresh saved.
                                shop = _shopSetDao.GetShopById(shop.Id);
                            }
                        }
                        lock (_lockCount)
                        {
                            _waitCount--;
                        }
                    }
                // The flag is cleared once no thread is counted inside the refresh block; this
                // read happens outside both locks.
                if (_waitCount == 0)
                {
                    _isWait = false;
                }
                // Returns the decrypted token when one is stored, otherwise null.
                if (!string.IsNullOrEmpty(shop.Authcode))
                {
                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                }
                else
                {
                    return authCode;
                }
                #endregion
            }
            else
            {
                // Same flow as the DYXDCJDD branch above, with the MELLEDOR presenter and this
                // class's AuthTokenRefresh and melledorPopAuthTokenRefresh.
                if (shop == null)
                {
                    return "";
                }
                string authCode = null;

                #region 自动获取授权信息逻辑
                //如果没有授权信息则授权
                if (string.IsNullOrEmpty(shop.Authcode))
                {
                    // With no token, the MELLEDOR presenter re-authorizes, and on success the shop
                    // is reloaded through this class's GetShopById.
                    IShopMELLEDORPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopMELLEDORPresenter>();
                    bool bResult = shopMELLEDORPresenter.EditShop(shop);
                    if (bResult)
                    {
                        //然后重新获取下店铺信息
                        shop = GetShopById(shop.Id);
                        return RijndaelCrypt.DecryptTo(shop.Authcode);
                    }
                    else
                    {
                        return authCode;
                    }
                }
                else
                    //小于一小时的强制刷新access_token
                    if ((string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == default(DateTime) || shop.R2_expires_in <= DateTime.Now.AddHours(1)) || needRefresh)
                    {
                        lock (_lockCount)
                        {
                            _waitCount++;
                        }
                        lock (_lockObj)
                        {
                            if (!_isWait || _waitShopId != shop.Id)
                            {
                                try
                                {
                                    _isWait = true;
                                    _waitShopId = shop.Id;
                                    // Calls this class's signed refresh, which fills the shop
                                    // object only when the response reports success.
                                    bool isTrue = AuthTokenRefresh(ref shop);
                                    if (isTrue)
                                    {
                                        bool popTrue = melledorPopAuthTokenRefresh(shop);
                                        if (popTrue)
                                        {
                                            // Persisted only after both refresh calls succeed; a
                                            // failed first call leaves the stored shop unchanged.
                                            _shopSetDao.InsertOrUpdateShop(shop);
                                        }
                                        else
                                        {
                                            //需要重新授权并设置shop对象的值
                                            IShopMELLEDORPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopMELLEDORPresenter>();
                                            bool bResult = shopMELLEDORPresenter.EditShop(shop);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    IShopMELLEDORPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopMELLEDORPresenter>();
                                    bool bResult = shopMELLEDORPresenter.EditShop(shop);
                                    //授权失败
                                    Log.WriteLog("自动获取授权信息失败");
                                    Log.WriteLog(ex);
                                }
                            }
                            else
                            {
                                // Reload for a thread that arrived while the same shop's refresh
                                // was marked as running.
                                shop = _shopSetDao.GetShopById(shop.Id);
                            }
                        }
                        lock (_lockCount)
                        {
                            _waitCount--;
                        }
                    }
                if (_waitCount == 0)
                {
                    _isWait = false;
                }
                if (!string.IsNullOrEmpty(shop.Authcode))
                {
                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                }
                else
                {
                    return authCode;
                }
                #endregion
            }
        }

        /// <summary>
        /// Parses a token response onto the shop and returns false when statusCode is present with
        /// any value other than the fixed success string; a response with no statusCode counts as
        /// success.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref DbEntity.Sys_shop shop)
        {
            bool isOk = true;
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseContent);

            JValue statusCode = (JValue)jsonObj["statusCode"];

            if (statusCode != null && DataConvert.ToString(statusCode.Value) != "0000000")
            {
                isOk = false;
            }

            if (isOk)
            {
                JValue authCode = (JValue)jsonObj["access_token"];
                if (authCode != null)
                {
                    // The access token is stored encrypted, but only when it is non-empty; an
                    // empty value is stored as-is.
                    shop.Authcode = DataConvert.ToString(authCode.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                JValue endTime = (JValue)jsonObj["access_expires_in"];
                if (endTime != null)
                {
                    // Both expiry fields arrive as second counts and go through StampToDateTime.
                    shop.R2_expires_in = StampToDateTime(DataConvert.ToString(endTime.Value));
                }

                JValue MELLEDORAccessToken = (JValue)jsonObj["refresh_token"];
                if (MELLEDORAccessToken != null)
                {
                    // The refresh token is written to Remark as plain text, unlike the other paths
                    // here that keep it encrypted in Appsecret.
                    shop.Remark = DataConvert.ToString(MELLEDORAccessToken.Value);
                }
                JValue W2_expires_in = (JValue)jsonObj["refresh_expires_in"];
                if (W2_expires_in != null)
                {
                    shop.W2_expires_in = StampToDateTime(DataConvert.ToString(W2_expires_in.Value));
                }
            }
            return isOk;
        }

        //时间戳转时间
        private static DateTime StampToDateTime(string timeStamp)
        {
            // Counts from the Unix epoch start converted to local time, so the result is local
            // time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, the number of 100-nanosecond
            // ticks in a second; for example "60" becomes 600000000 ticks, which is 60 seconds
            // after the epoch start, and a non-numeric string makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
        /// <summary>
        /// 无刷新时获取Token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static string GetToken(DbEntity.Sys_shop shop)
        {
            // Returns an empty string for a null shop or a non-positive id.
            string token = "";
            if (shop != null && shop.Id > 0)
            {

                // A refresh is attempted only once the stored access expiry has passed; before
                // that the stored token is decrypted and returned.
                if (DateTime.Now >= shop.R2_expires_in)
                {
                    string error = "";
                    bool isTrue = RefreshToken(shop, out error);
                    // error is empty both after a successful refresh and when RefreshToken skips
                    // the call, so the stored token, new or old, is decrypted; with a non-empty
                    // error the result stays empty.
                    if (string.IsNullOrEmpty(error))
                    {
                        if (isTrue)
                        {
                            // Relies on _shopSetDao having been set by an earlier GetShopById
                            // call.
                            _shopSetDao.InsertOrUpdateShop(shop);
                        }
                        token = RijndaelCrypt.DecryptTo(shop.Authcode);
                    }
                }
                else
                {
                    token = RijndaelCrypt.DecryptTo(shop.Authcode);
                }
            }
            return token;
        }

        /// <summary>
        /// 刷新Access_Token
        /// </summary>
        /// <returns></returns>
        private static bool RefreshToken(DbEntity.Sys_shop shop, out string error)
        {
            // The refresh token is kept encrypted in the shop's Appsecret field, as
            // AuthTokenRefresh writes it, and is decrypted here for the request.
            error = "";
            DateTime shopDeattime = shop.R2_expires_in;
            DateTime currTime = DateTime.Now.AddDays(3);
            string appsecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
            string retValue = "";
            // An expired refresh token cannot be used, so the method stops with a message and
            // makes no request.
            if (shop.W2_expires_in < DateTime.Now)
            {
                error = "refresh_token 失效需要用户重新授权!";
                return false;
            }
            string appkey = MELLEDORAppInfo.Application_AppKey;
            string appsecret_ = MELLEDORAppInfo.Application_AppSecret;
            // Refreshes when either expiry falls within three days; for example, an access expiry
            // two days away is earlier than now plus three days, so the call is made, while if
            // both are more than three days away the method returns false with an empty error.
            if (shopDeattime <= currTime||shop.W2_expires_in<=currTime)
            {
                //刷新access_token
                string url = string.Format("https://openapi-fxg.jinritemai.com/oauth2/refresh_token?app_id={0}&app_secret={1}&grant_type=refresh_token&refresh_token={2}", appkey, appsecret_, appsecret);
                // HttpGet returns an empty string after all failed attempts; the IsNullOrEmpty
                // test comes first in the condition, so the null parsed object is never indexed.
                retValue = HttpGet(url);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(retValue);
                if (!string.IsNullOrEmpty(retValue) && jsonObj["err_no"] != null && jsonObj["message"] != null && jsonObj["err_no"].ToString() == "0" && jsonObj["message"].ToString() == "success")
                {
                    shop.Authcode = RijndaelCrypt.EncryptTo(jsonObj["data"]["access_token"].ToString());
                    // expires_in is a number of seconds counted from now; the refresh-token expiry
                    // is set to a fixed 14 days instead of being read from the response.
                    shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jsonObj["data"]["expires_in"].ToString()));
                    shop.Appsecret = RijndaelCrypt.EncryptTo(jsonObj["data"]["refresh_token"].ToString());
                    shop.W2_expires_in = DateTime.Now.AddDays(14);
                    // Appkey is overwritten with the shop_id from the response, and
                    // CheckTSDYXDServer later sends that value.
                    shop.Appkey = jsonObj["data"]["shop_id"].ToString();
                    return true;
                }
                else
                {
                    error = "获取授权码失败!";
                    Log.WriteLog(string.Format("获取抖音店铺token失败! 接口返回结果:{0}", retValue));
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 刷新ToKen
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool AuthTokenRefresh(ref DbEntity.Sys_shop shop)
        {
            // Performs a signed token.refresh call with the MELLEDOR app credentials and the
            // shop's decrypted refresh token.
            string appkey = MELLEDORAppInfo.Application_AppKey;
            string appsecret = MELLEDORAppInfo.Application_AppSecret;
            string refresh_token = RijndaelCrypt.DecryptTo(shop.Appsecret);
            bool bTrue = false;
            string retValue = "";
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The parameter JSON is built by hand, and the exact same string must be signed and
            // sent, because the signature covers it character for character.
            string param = "{\"grant_type\":\"refresh_token\",\"refresh_token\":\"" + refresh_token + "\"}";
            // Sign and URL use the same param and timestamp strings; changing one without the
            // other would produce a signature that no longer matches the request.
            string sign = GetSign(appkey, appsecret, param, timestamp);
            string url = string.Format("https://openapi-fxg.jinritemai.com/token/refresh?app_key={0}&method=token.refresh&param_json={1}&timestamp={2}&v=2&sign={3}", appkey, param, timestamp, sign);
            retValue = HttpGet(url);
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(retValue);
            // Success requires err_no "0" and message "success"; only then are the shop fields
            // replaced, otherwise the shop is left untouched and false is returned.
            if (!string.IsNullOrEmpty(retValue) && jsonObj["err_no"] != null && jsonObj["message"] != null && jsonObj["err_no"].ToString() == "0" && jsonObj["message"].ToString() == "success")
            {
                shop.Authcode = RijndaelCrypt.EncryptTo(jsonObj["data"]["access_token"].ToString());
                shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jsonObj["data"]["expires_in"].ToString()));
                shop.Appsecret = RijndaelCrypt.EncryptTo(jsonObj["data"]["refresh_token"].ToString());
                shop.W2_expires_in = DateTime.Now.AddDays(14);
                shop.Appkey = jsonObj["data"]["shop_id"].ToString();
                bTrue = true;
            }
            return bTrue;
        }

        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appsecret"></param>
        /// <param name="param"></param>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        private static string GetSign(string appkey, string appsecret, string param, string timestamp)
        {
            // Signed text is the secret, then each parameter name followed by its value with no
            // separators in alphabetical order of name (app_key, method, param_json, timestamp,
            // v), then the secret again; the method and version written here must match those in
            // the request URL.
            string strSign = appsecret + "app_key" + appkey + "methodtoken.refreshparam_json" + param + "timestamp" + timestamp + "v2" + appsecret;
            return ConvertMD5(strSign);
        }

        private static string ConvertMD5(string str)
        {
            string cl = string.Empty;
            // MD5 gives 16 bytes, which become 32 hex characters; they are built in upper case and
            // lowered here, so byte 0x0F ends up as "0f".
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] arrBytHashValue = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            cl = BytesTohexString(arrBytHashValue);
            cl = cl.ToLower();
            return cl;
        }

        //MD5
        public static string BytesTohexString(byte[] bytes)
        {
            string cl = string.Empty;
            // A null array gives an empty string.
            if (bytes != null)
            {
                StringBuilder hexString = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    //小写16进制转大写  
                    hexString.Append(bytes[i].ToString("X2"));
                }
                cl = hexString.ToString();
            }
            return cl;
        }
        /// <summary>
        /// 刷新ToKen
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool melledorPopAuthTokenRefresh(DbEntity.Sys_shop shop)
        {
            // Delegates the second refresh step to the order service; GetSession saves the shop
            // only when this returns true.
            return APIDYXDOrderService.melledorPopAuthTokenRefresh(shop);
        }
        #endregion
        #region 内部方法

        /// <summary>
        /// 店铺转换
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static ViewEntity.ShopViewEntity ConvertShop(DbEntity.Sys_shop shop)
        {
            // Maps a shop to its view entity, decrypting the encrypted fields (app secret,
            // password, token) only when they are non-empty so empty values pass through
            // unchanged.
            ViewEntity.ShopViewEntity shopView = new ViewEntity.ShopViewEntity();
            shopView.Acount = shop.Username;
            shopView.AppKey = shop.Appkey;
            shopView.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(shopView.AppSecret))
            {
                shopView.AppSecret = RijndaelCrypt.DecryptTo(shopView.AppSecret);
            }
            shopView.AwsSecret = shop.Awssecret;
            shopView.Remark = shop.Remark;
            shopView.ShopId = shop.Id;
            shopView.ShopName = shop.Name;
            shopView.StateInfo = "";
            shopView.SysId = shop.Sysid;
            // The platform image is looked up by Sysid, while SysName below is a fixed string
            // whatever the platform.
            shopView.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            shopView.SysName = "抖音小店";
            shopView.AuthCode = shop.Authcode;
            shopView.SsUserName = shop.Sszgusername;
            shopView.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(shopView.SsPwd))
            {
                shopView.SsPwd = RijndaelCrypt.DecryptTo(shopView.SsPwd);
            }
            if (!string.IsNullOrEmpty(shopView.AuthCode))
            {
                shopView.AuthCode = RijndaelCrypt.DecryptTo(shopView.AuthCode);
            }
            return shopView;
        }

        public static string HttpGet(string url)
        {
            // num runs from 0 to 3, so up to four attempts are made; retValue stays empty unless
            // one succeeds.
            string retValue = "";
            int num = 0;
            while (num <= 3)
            {
                string responseContent = "";
                HttpWebRequest httpWebRequest = null;
                HttpWebResponse httpWebResponse = null;
                System.IO.Stream stream = null;
                StreamReader sr = null;
                try
                {
                    httpWebRequest = UrlUtil.GetHttpWebRequest(url);
                    httpWebRequest.Method = "GET";
                    // Each attempt uses a new connection that is not kept alive.
                    httpWebRequest.KeepAlive = false;
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    stream = httpWebResponse.GetResponseStream();
                    sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                    responseContent = sr.ReadToEnd();
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseContent);
                    // Only a response with err_no "0" and message "success" ends the loop; any
                    // other parsed reply waits one second before the next attempt.
                    if (!string.IsNullOrEmpty(responseContent) && jsonObj["err_no"] != null && jsonObj["message"] != null && jsonObj["err_no"].ToString() == "0" && jsonObj["message"].ToString() == "success")
                    {
                        retValue = responseContent;
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    // Network errors and replies that fail to parse or cast are logged, and the
                    // next attempt follows without the one-second wait.
                    Log.WriteLog(ex);
                    Log.WriteLog(string.Format("获取抖音店铺token失败! 接口返回结果:{0}", responseContent));
                }
                finally
                {
                    // The attempt is counted and the reader, stream and response are closed
                    // whether the attempt succeeded, failed or threw.
                    num++;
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
                    if (httpWebResponse != null)
                    {
                        httpWebResponse.Close();
                    }
                }
            }
            // An empty string means all four attempts failed; callers test for this before reading
            // the parsed result.
            return retValue;
        }

        /// <summary>
        /// 重新获取AuthCode
        /// </summary>
        /// <returns></returns>
        private static bool ReGetAuthCode(DbEntity.Sys_shop shop)
        {
            // The presenter is chosen by platform type; its EditShop result is the return value.
            if (shop.Sysid == (int)EnumHelper.PlatType.DYXDCJDD)
            {
                IShopDYXDCJDDPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                return shopMELLEDORPresenter.EditShop(shop);
            }
            else
            {
                IShopMELLEDORPresenter shopMELLEDORPresenter = ObjectGetter.GetPresenter<IShopMELLEDORPresenter>();
                return shopMELLEDORPresenter.EditShop(shop);
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string doGet(string url)
        {
            try
            {
                // The 15-second timeout here replaces the much longer default set in
                // GetWebRequest.
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                req.Timeout = 15 * 1000;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                // Falls back to UTF-8 when the response names no character set.
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);

                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Any failure is logged and returned as an empty string, so callers cannot tell an
                // error from an empty body.
                return "";
            }

        }
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            // Timeout is in milliseconds, so 300 * 10000 is 3,000,000 ms, or 50 minutes; unlike
            // HttpGet, this request keeps the connection alive.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 300 * 10000;
            return req;
        }
        /// <summary>
        /// Reads the whole body with the given encoding and always closes the reader, stream and
        /// response, even when reading throws.
        /// </summary>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                    rsp.Close();
            }
        }
        /// <summary>
        /// 下载超时服务参数
        /// </summary>
        /// <param name="shop"></param>
        private static void DownloadOrderInfo(DbEntity.Sys_shop shop)
        {
            // Logs in to the order service with the shop's credentials, sets subscription
            // deadline, state and version from the user-service reply, and saves the shop.
            bool isSuccess = true;
            //请求登录服务，获取最新的下载时间
            //获取用户信息请求
            LoginRequest loginRequest = new LoginRequest(LoginDomainName);
            //用户名
            loginRequest.UserName = shop.Sszgusername;
            //密码
            loginRequest.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            // The stored password is decrypted and then MD5-hashed before being sent.
            LoginResponse response = loginRequest.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                //超时功能下载
                GetUserServiceResponse dtdClient = UserService.GetUserService(sequence, MELLEDORServiceCode, string.Empty, false);
                //发生异常处理 1001用户不存在 1002用户密码不正确 1005提交失效 
                if (dtdClient != null && dtdClient.IsError)
                {
                    // Both branches set isSuccess to false, so every error code leads to the
                    // fallback check below.
                    if (dtdClient.ErrorCode == "1006")
                    {
                        isSuccess = false;
                    }
                    else
                    {
                        isSuccess = false;
                    }
                }
                else if (dtdClient == null)
                {
                    isSuccess = false;
                }
                else
                {
                    // The date is moved to the last second of its day; an expiry at midnight
                    // starting a day becomes 23:59:59 of that same day.
                    shop.OrderDeadLine = DataConvert.ToDateTime(dtdClient.ExpiryDate).AddDays(1).AddSeconds(-1);
                    // For example, a deadline 2.5 days away gives state 2 and one 10 days away
                    // gives state 1.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        //商家版本为2表示快到期
                        shop.OrderState = 2;
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    {
                        //反之
                        shop.OrderState = 1;
                    }
                    else
                    {
                        //商家版本为0表示终止
                        shop.OrderState = 0;
                    }
                    //订购系统是否已升级，1表示有升级，其他表示没有，同时版本也相应变化
                    shop.OrderVerNum = DataConvert.ToInt(dtdClient.VersionNum);
                    // A version number of 0 is labeled as the trial version and then raised to 1.
                    if (shop.OrderVerNum == 0)
                    {
                        shop.OrderVer = "试用版";
                        //设置订单版本为1 ，直接可以下载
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
                isSuccess = false;
            }
            else
            {
                isSuccess = false;
            }
            if (!isSuccess)
            {
                // On any failure the subscription is read from the platform's order endpoint
                // instead; that call may set OrderVer, OrderDeadLine and OrderState, and its
                // returned message is not used.
                CheckTSDYXDServer(shop);
            }

            //更新店铺信息到我们自己的服务器
            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.ToolServer.IShopDataDao>();
            }
            // The shop is saved whether or not either lookup succeeded; the data DAO is created on
            // first use.
            _shopDataDao.InsertOrUpdateShop(shop);
        }
        private static string CheckTSDYXDServer(DbEntity.Sys_shop shop)
        {
            // Returns an empty string when subscription data was found and applied, the fixed
            // not-found message otherwise, or a closed-authorization message when ActionType is
            // "1".
            string result = "未查询到订购信息";
            // The query carries the app key, the shop's Appkey (the shop_id stored by a token
            // refresh) and a credential from MELLEDORAppInfo.
            string url = MELLEDORAppInfo.AuthOrderUrl + string.Format("?AppId={0}&ShopId={1}&renrafenPassword={2}", MELLEDORAppInfo.Application_AppKey, shop.Appkey, MELLEDORAppInfo.GetSszgpassword());
            // HttpGet accepts only replies with err_no "0" and message "success", so only such
            // replies reach the parsing below.
            string retValue = HttpGet(url);
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(retValue);
            if (!string.IsNullOrEmpty(jsonObj["errMsg"].ToString()))
            {
                Log.WriteLog("校验抖音服务器推送数据失败!" + jsonObj["errMsg"].ToString());
            }
            else
            {
                // The data field holds JSON as text, so it is parsed a second time.
                JObject jsonData = (JObject)JsonConvert.DeserializeObject(jsonObj["data"].ToString());
                int id = DataConvert.ToInt(jsonData["Id"]);
                // Any Id of zero or more counts as a found subscription.
                if (id >= 0)
                {
                    result = "";
                    string SpecValue = jsonData["SpecValue"].ToString();
                    string ActionType = jsonData["ActionType"].ToString();
                    DateTime ServiceEndTime = DataConvert.ToDateTime(jsonData["ServiceEndTime"]);
                    shop.OrderVer = SpecValue;
                    // ActionType "1" closes the subscription: the deadline becomes now and the
                    // state 0.
                    if (ActionType == "1")
                    {
                        shop.OrderDeadLine = DateTime.Now;
                        shop.OrderState = 0;
                        result = "授权已关闭!";
                    }
                    else
                    {
                        // Otherwise the deadline comes from ServiceEndTime, and OrderState is left
                        // as it was.
                        shop.OrderDeadLine = ServiceEndTime;
                    }
                }
            }
            return result;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 订单服务域名
        /// </summary>
        private static string LoginDomainName
        {
            // Read from configuration on every access, not cached.
            get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
        }

        /// <summary>
        /// 订单服务CODE
        /// </summary>
        private static string MELLEDORServiceCode
        {
            // Fixed service code sent to GetUserService when requesting subscription data.
            get { return "DY"; }
        }
        #endregion
        #region 局部变量
        /// <summary>
        /// Set only by GetShopById, and also used directly by GetSession and GetToken.
        /// </summary>
        private static Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao = null;
        /// <summary>
        /// Guards shop reads in GetXPClient and the whole token refresh block in GetSession.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Guards only the increments and decrements of _waitCount.
        /// </summary>
        private static object _lockCount = new object();
        /// <summary>
        /// Marks that a refresh has started for _waitShopId; it is cleared in GetSession when
        /// _waitCount is back to zero.
        /// </summary>
        private static bool _isWait = false;
        /// <summary>
        /// Id of the shop whose refresh was started last; a thread for another shop refreshes even
        /// while _isWait is set.
        /// </summary>
        private static int _waitShopId = 0;
        /// <summary>
        /// Number of threads currently inside a GetSession refresh block, counting both those
        /// waiting for _lockObj and the one holding it.
        /// </summary>
        private static int _waitCount = 0;
        /// <summary>
        /// Created on first use by DownloadOrderInfo, which saves shops through it.
        /// </summary>
        private static Renrafen.ToolBox.IDao.ToolServer.IShopDataDao _shopDataDao = null;
        #endregion

        /// <summary>
        /// 获取小旺连接客户端 直接给token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static DefaultMELLEDORClientExtend GetXPClient(string token)
        {
            DefaultMELLEDORClientExtend melledorClient = null;
            // The token passed in is encrypted and is decrypted here. This overload always uses
            // the MELLEDORAppInfo credentials, whatever the shop type.
            token = RijndaelCrypt.DecryptTo(token);
            melledorClient = new DefaultMELLEDORClientExtend(Business.Service.Cache.MELLEDORAppInfo.ReqURL, Business.Service.Cache.MELLEDORAppInfo.Application_AppKey, Business.Service.Cache.MELLEDORAppInfo.Application_AppSecret, token);

            return melledorClient;
        }
    }
}
