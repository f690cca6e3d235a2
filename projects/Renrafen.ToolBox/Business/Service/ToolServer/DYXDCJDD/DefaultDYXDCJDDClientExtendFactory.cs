/*
 * Builds API clients for shops whose Sysid is 1066 and keeps their access tokens current.
 * GetXPClient loads the shop through a lazily created shop DAO. GetSession then either re-runs
 * authorization through the shop presenter when no token is stored, or refreshes the token when it
 * is near expiry. The first thread to arrive makes the signed refresh request and saves the shop,
 * while threads waiting on the same lock reload the saved shop instead. Tokens and refresh tokens
 * are stored encrypted with RijndaelCrypt and decrypted only when handed out. HttpGet retries
 * calls until a reply reports success, and DownloadOrderInfo and CheckTSDYXDCJDDServer fill in the
 * shop's subscription deadline, state and version before saving it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Linq;
using System.Text;
using System.Net;

namespace Renrafen.ToolBox.Business.Service.ToolServer.DYXDCJDD
{
    /// <summary>
    /// 创建ISV客户端的类
    /// </summary>
    internal static class DefaultDYXDCJDDClientExtendFactory
    {
        /// <summary>
        /// Both DAOs are created on first use and then shared by every caller. _shopSetDao is
        /// assigned only inside GetShopById, so GetSession, which uses it directly, depends on
        /// GetShopById having run first, as GetXPClient ensures.
        /// </summary>
        static IShopSetDao _shopSetDao = null;
        static IShopDataDao _shopDataDao = null;
        #region 店铺配置

        /// <summary>
        /// _lockObj guards both the shop lookup in GetXPClient and the refresh section in
        /// GetSession, so lookups wait while a refresh is running; _lockCount guards only
        /// _waitCount.
        /// </summary>
        private static readonly object _lockObj = new object();
        private static readonly object _lockCount = new object();
        /// <summary>
        /// _isWait marks that a thread has taken on the refresh. _waitCount counts the threads
        /// currently inside the refresh block, so the flag is cleared only after the last of them
        /// has left.
        /// </summary>
        static bool _isWait = false;
        static int _waitCount = 0;

        /// <summary>
        /// 登录域名
        /// </summary>
        private static string LoginDomainName
        {
            get
            {
                // The Login value of the Domain entry in the AppConfig section, used to build the
                // login request in DownloadOrderInfo.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// 服务编码
        /// </summary>
        private static string DYXDCJDDServiceCode
        {
            get
            {
                // Service code sent to the user service in DownloadOrderInfo to look up this
                // shop's subscription.
                return "DYCJDD";
            }
        }

        /// <summary>
        /// 店铺获取
        /// </summary>
        public static Sys_shop GetShopById(int shopId)
        {
            // The first call creates the shared DAO; this check-then-assign is serialized only
            // when called under _lockObj, as GetXPClient does.
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// 获取PopClient
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns>PopClient</returns>
        public static DefaultDYXDCJDDClientExtend GetXPClient(int shopId)
        {
            // Stays null when shopId is not positive, the shop is missing or its Sysid is not
            // 1066, so callers must check for null.
            DefaultDYXDCJDDClientExtend ret = null;
            if (shopId > 0)
            {
                Sys_shop shop = null;
                //针对百货抖音厂家代发店铺需要获取最新的token数据
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }
                if (shop != null&&shop.Sysid==1066)
                {
                    string session = "";
                    if (string.IsNullOrEmpty(shop.Authcode))
                    {
                        // The return value is ignored; GetSession checks Authcode again and runs
                        // authorization once more if it is still empty.
                        ReGetAuthCode(shop);
                    }
                    
                    // GetSession may refresh and save the token before returning the decrypted
                    // session the client is built with.
                    session = GetSession(shop);
                    ret = new DefaultDYXDCJDDClientExtend(DYXDCJDDAppInfo.ReqURL, DYXDCJDDAppInfo.Application_AppKey, DYXDCJDDAppInfo.Application_AppSecret, session);
                }
            }

            return ret;
        }

        /// <summary>
        /// Works like the one-argument overload, except that needRefresh is passed to GetSession,
        /// where true forces a token refresh even when the stored expiry is more than an hour away.
        /// </summary>
        public static DefaultDYXDCJDDClientExtend GetXPClient(int shopId, bool isTrans,bool needRefresh)
        {
            DefaultDYXDCJDDClientExtend ret = null;
            if (shopId > 0)
            {
                Sys_shop shop = null;
                //针对百货抖音厂家代发店铺需要获取最新的token数据
                lock (_lockObj)
                {
                    shop = GetShopById(shopId);
                }
                if (shop != null && shop.Sysid == 1066)
                {
                    string session = "";
                    if (string.IsNullOrEmpty(shop.Authcode))
                    {
                        ReGetAuthCode(shop);
                    }
                    session = GetSession(shop, needRefresh);
                    ret = new DefaultDYXDCJDDClientExtend(DYXDCJDDAppInfo.ReqURL, DYXDCJDDAppInfo.Application_AppKey, DYXDCJDDAppInfo.Application_AppSecret, session);
                }
            }

            return ret;
        }
        /// <summary>
        /// 获取session
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <returns>session</returns>
        private static string GetSession(Sys_shop shop)
        {
            // Without the flag, a refresh happens only when the expiry is unset or close.
            return GetSession(shop, false);
        }

        /// <summary>
        /// Returns the decrypted access token. It returns an empty string for a null shop, and null
        /// when authorization fails or the shop ends with no token.
        /// </summary>
        private static string GetSession(Sys_shop shop, bool needRefresh)
        {
            if (shop == null)
            {
                return "";
            }
            string authcode = null;
            //未授权就重新授权
            if (string.IsNullOrEmpty(shop.Authcode))
            {
                // With no stored token, the presenter's EditShop is asked to authorize the shop.
                // On success the shop is reloaded so the new encrypted Authcode is read from
                // storage.
                IShopDYXDCJDDPresenter shopset = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                bool isRight = shopset.EditShop(shop);

                if (isRight)
                {
                    shop = GetShopById(shop.Id);
                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                }
                else
                {
                    return authcode;
                }
            }
            else
            {
                // A refresh is due when the expiry was never set (DateTime.MinValue), falls within
                // the next hour, or the caller forces it. For example, an expiry of 10:30 checked
                // at 9:45 is compared with 10:45, is not later, and so is refreshed.
                if (((string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue)
                     || shop.R2_expires_in <= DateTime.Now.AddHours(1))
                    || needRefresh)
                {
                    lock (_lockCount)
                    {
                        // The thread is counted before it waits on _lockObj, so a thread queued
                        // behind the refreshing one keeps _isWait set until it too has passed
                        // through.
                        _waitCount++;
                    }

                    lock (_lockObj)
                    {

                        // Only the first thread to enter while no refresh is marked calls the
                        // refresh API; the others take the else branch.
                        if (!_isWait)
                        {
                            try
                            {
                                _isWait = true;
                                // AuthTokenRefresh replaces the token, the expiry times, the
                                // refresh token and Appkey on this shop object. When it returns
                                // false, nothing is saved and the old values stay on the shop.
                                bool blRet = AuthTokenRefresh(ref shop);
                                if (blRet)
                                {
                                    // The new values are saved only after
                                    // DYXDCJDDPopAuthTokenRefresh also succeeds; if it fails, the
                                    // shop goes back through the presenter's EditShop instead.
                                    bool melledorBlRet = DYXDCJDDPopAuthTokenRefresh(shop);
                                    if (melledorBlRet)
                                    {
                                        _shopSetDao.InsertOrUpdateShop(shop);
                                    }
                                    else
                                    {
                                        IShopDYXDCJDDPresenter shopset = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                                        bool isRight = shopset.EditShop(shop);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the refresh path sends the shop to EditShop and
                                // is logged but not rethrown, so the method still returns whatever
                                // token the shop holds.
                                IShopDYXDCJDDPresenter shopset = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
                                bool isRight = shopset.EditShop(shop);
                                Log.WriteLog("自动获取授权信息失败");
                                Log.WriteLog(ex);
                            }
                        }
                        else
                        {

                            // A later thread reloads the shop, which picks up the token saved by
                            // the thread that did the refresh.
                            shop = _shopSetDao.GetShopById(shop.Id);
                        }
                    }
                    lock (_lockCount)
                    {
                        _waitCount--;
                    }
                }
                // Once no thread is left in the refresh section, the flag is cleared so that the
                // next expiry triggers a new refresh call.
                if (_waitCount == 0)
                {
                    _isWait = false;
                }
                // The stored value is encrypted; callers receive the plain token.
                if (!string.IsNullOrEmpty(shop.Authcode))
                {
                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                }
                else
                {
                    return authcode;
                }
            }

        }

        /// <summary>
        /// Fills the shop from a token reply. A statusCode that is present and not "0000000" means
        /// failure, while a missing statusCode counts as success.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool isRight = true;
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(responseContent);
            JValue statusCode = (JValue)jsonObj["statusCode"];
            if (statusCode != null && DataConvert.ToString(statusCode.Value) != "0000000")
            {
                isRight = false;
            }

            if (isRight)
            {
                // The access token is stored encrypted; an empty value is stored as it is, without
                // encryption.
                JValue access_token = (JValue)jsonObj["access_token"];
                if (access_token != null)
                {
                    //对token加密存储
                    shop.Authcode = DataConvert.ToString(access_token.Value);

                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }

                // Each field is copied only when present, so a missing field leaves the shop's
                // earlier value. Expiry fields are seconds converted by StampToDateTime, and the
                // refresh token goes into Remark.
                JValue access_expires_in = (JValue)jsonObj["access_expires_in"];
                if (access_expires_in != null)
                {
                    shop.R2_expires_in = StampToDateTime(DataConvert.ToString(access_expires_in.Value));
                }

                JValue appsecret = (JValue)jsonObj["refresh_token"];
                if (appsecret != null)
                {
                    shop.Remark = DataConvert.ToString(appsecret.Value);
                }

                JValue refresh_expires_in = (JValue)jsonObj["refresh_expires_in"];
                if (refresh_expires_in != null)
                {
                    shop.W2_expires_in = StampToDateTime(DataConvert.ToString(refresh_expires_in.Value));
                }
            }

            return isRight;
        }

        /// <summary>
        /// Appending seven zeros turns seconds into 100-nanosecond ticks: "60" becomes 600000000
        /// ticks, which is 60 seconds after the Unix epoch start as adjusted by the local time
        /// zone. A non-numeric string makes long.Parse throw.
        /// </summary>
        private static DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);

        }

        /// <summary>
        /// 获取ErpToken
        /// </summary>
        private static string GetToken(Sys_shop shop)
        {
            // Returns an empty string for a null shop, a shop whose Id is not positive, or a
            // refresh that reports an error.
            string ret = "";
            if (shop != null && shop.Id > 0)
            {
                //如果失效 则刷新
                if (DateTime.Now >= shop.R2_expires_in)
                {
                    string error = "";
                    bool isOk = RefreshToken(shop, out error);
                    if (string.IsNullOrEmpty(error))
                    {
                        if (isOk)
                        {
                            _shopSetDao.InsertOrUpdateShop(shop);
                        }
                        ret = RijndaelCrypt.DecryptTo(shop.Authcode);
                    }
                }
                else
                {
                    ret = RijndaelCrypt.DecryptTo(shop.Authcode);
                }
            }

            return ret;
        }


        /// <summary>
        /// The shop's Appsecret holds the encrypted refresh token. Once its expiry W2_expires_in
        /// has passed, it cannot be used and the user must authorize again.
        /// </summary>
        private static bool RefreshToken(Sys_shop shop, out string error)
        {
            //刷新后token和refresh_token的失效时间会发生变化,需要更新店铺中存储的失效时间
            error = "";
            DateTime exp = shop.R2_expires_in;

            // This is a three-day look-ahead window. A refresh is requested when either the access
            // token or the refresh token expires within it; otherwise the method returns false
            // with no error, meaning nothing needed to change.
            DateTime now = System.DateTime.Now.AddDays(3);
            string refreshToken = RijndaelCrypt.DecryptTo(shop.Appsecret);
            string result = "";
            if (shop.W2_expires_in < DateTime.Now)
            {
                error = "refresh_token 失效需要用户重新授权!";
                return false;
            }
            string appKey = DYXDCJDDAppInfo.Application_AppKey;
            string appSecret = DYXDCJDDAppInfo.Application_AppSecret;
            if (exp <= now || shop.W2_expires_in <= now)
            {
                string url = string.Format("https://openapi-fxg.jinritemai.com/oauth2/refresh_token?app_id={0}&app_secret={1}&grant_type=refresh_token&refresh_token={2}"
                    , appKey, appSecret, refreshToken);
                result = HttpGet(url);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(result);
                // The empty-result check comes first, so an empty reply from HttpGet
                // short-circuits before the parsed object is indexed.
                if (!string.IsNullOrEmpty(result) && jsonObj["err_no"] != null && jsonObj["message"] != null && jsonObj["err_no"].ToString() == "0" && jsonObj["message"].ToString() == "success")
                {
                    //修改抖音授权集市授权值

                    shop.Authcode = RijndaelCrypt.EncryptTo(jsonObj["data"]["access_token"].ToString());
                    // expires_in is in seconds, so 604800 gives an expiry seven days from now. The
                    // refresh token's expiry is set to 14 days from now instead of being read from
                    // the reply, and Appkey takes the returned shop_id.
                    shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jsonObj["data"]["expires_in"].ToString()));
                    shop.Appsecret = RijndaelCrypt.EncryptTo(jsonObj["data"]["refresh_token"].ToString());
                    shop.W2_expires_in = DateTime.Now.AddDays(14);
                    shop.Appkey = jsonObj["data"]["shop_id"].ToString();
                    return true;
                }
                else
                {
                    error = "获取授权码失败!";
                    Log.WriteLog(string.Format("获取抖音厂家代发店铺token失败! 接口返回结果:{0}", result));
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 授权刷新
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static bool AuthTokenRefresh(ref Sys_shop shop)
        {
            // Makes the same shop updates as RefreshToken, but through the signed token refresh
            // call and with no expiry pre-checks. It always sends the request and returns true
            // only for an err_no of 0 with message success.
            string appKey = DYXDCJDDAppInfo.Application_AppKey;
            string appSecret = DYXDCJDDAppInfo.Application_AppSecret;
            string refreshToken = RijndaelCrypt.DecryptTo(shop.Appsecret);
            bool blRet = false;
            string result = "";
            // param_json carries the refresh token. The same string, timestamp and app key must go
            // into both the URL and GetSign, or the signature will not match.
            string paramStr = "{\"grant_type\":\"refresh_token\",\"refresh_token\":\""+ refreshToken + "\"}";
            // The timestamp is local time in this fixed format, and the identical text is signed.
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string sign =GetSign(appKey, appSecret, paramStr, timestamp);
            string url = string.Format("https://openapi-fxg.jinritemai.com/token/refresh?app_key={0}&method=token.refresh&param_json={1}&timestamp={2}&v=2&sign={3}"
                 , appKey, paramStr, timestamp, sign);
            result = HttpGet(url);
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(result);
            if (!string.IsNullOrEmpty(result) && jsonObj["err_no"] != null && jsonObj["message"] != null && jsonObj["err_no"].ToString() == "0" && jsonObj["message"].ToString() == "success")
            {
                //修改抖音授权集市授权值
                shop.Authcode = RijndaelCrypt.EncryptTo(jsonObj["data"]["access_token"].ToString());
                shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jsonObj["data"]["expires_in"].ToString()));
                shop.Appsecret = RijndaelCrypt.EncryptTo(jsonObj["data"]["refresh_token"].ToString());
                shop.W2_expires_in = DateTime.Now.AddDays(14);
                shop.Appkey = jsonObj["data"]["shop_id"].ToString();
                blRet = true;
            }
            return blRet;
        }

        private static string GetSign(string appkey, string appsecret, string param, string timestamp)
        {
            // The signed text is the secret, then each parameter name followed by its value
            // (app_key, method, param_json, timestamp, v) with no separators, then the secret
            // again. The method is fixed as token.refresh with v set to 2, so this signer fits
            // only that call.
            string signBefore = appsecret + "app_key" +appkey + "methodtoken.refreshparam_json" + param + "timestamp" + timestamp + "v2"
                + appsecret;
            
            return ConvertMD5(signBefore);
        }

        private static string ConvertMD5(string str)
        {
            string result = string.Empty;
            // Produces the MD5 digest as 32 lowercase hex characters.
            System.Security.Cryptography.MD5 md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytes = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(str));
            result = BytesTohexString(bytes);
            result = result.ToLower();
            return result;
        }

        public static string BytesTohexString(byte[] bytes)
        {
            // Each byte becomes two uppercase hex digits; for example, 0x0A and 0xFF give "0AFF".
            // A null array gives an empty string.
            string s = string.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("X2"));
                }
                s = sb.ToString();
            }
            return s;
        }

        #region 抖音厂家代发接口授权
        /// <summary>
        /// 抖音厂家代发接口授权
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static bool DYXDCJDDPopAuthTokenRefresh(Sys_shop shop)
        {
            // GetSession saves the refreshed shop only when this returns true.
            return APIDYXDCJDDOrderService.dyxdcjddPopAuthTokenRefresh(shop);
        }
        #endregion
        /// <summary>
        /// 店铺转换为店铺视图实体
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static ShopViewEntity ConvertShop(Sys_shop shop)
        {
            // Copies shop fields into a view entity, decrypting the app secret, password and auth
            // code only when they are not empty; SysName is fixed text.
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "抖音厂家代发";
            shopViewEntity.AuthCode = shop.Authcode;
            shopViewEntity.SsUserName = shop.Sszgusername;
            shopViewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(shopViewEntity.SsPwd))
            {
                shopViewEntity.SsPwd = RijndaelCrypt.DecryptTo(shopViewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);
            }
            return shopViewEntity;
        }
        #endregion

        public static string HttpGet(string url)
        {
            // Tries the GET up to four times, while time runs from 0 to 3. It returns the first
            // body whose err_no is 0 and message is success, or an empty string when no attempt
            // succeeds.
            string result = "";
            int time = 0;
            while (time <= 3)
            {
                string strResult = "";
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                System.IO.Stream responseStream = null; ;
                System.IO.StreamReader sReader = null;
                try
                {
                    request = UrlUtil.GetHttpWebRequest(url);
                    request.Method = "GET";
                    request.KeepAlive = false;

                    response = (HttpWebResponse)request.GetResponse();

                    responseStream = response.GetResponseStream();

                    sReader = new System.IO.StreamReader(responseStream, Encoding.GetEncoding("utf-8"));

                    strResult = sReader.ReadToEnd();
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(strResult);
                    if (!string.IsNullOrEmpty(strResult) && jsonObj["err_no"] != null && jsonObj["message"] != null && jsonObj["err_no"].ToString() == "0" && jsonObj["message"].ToString() == "success")
                    {
                        result = strResult;
                        break;
                    }
                    else
                    {
                        // A reply that is not a success waits one second before the next attempt;
                        // an exception is logged and skips the wait.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (Exception error)
                {
                    Log.WriteLog(error);
                    Log.WriteLog(string.Format("获取抖音厂家代发店铺token失败! 接口返回结果:{0}", strResult));
                }
                finally
                {
                    // The count rises in finally, so every attempt counts toward the limit, and
                    // the reader, stream and response are released before the next try.
                    time += 1;
                    if (sReader != null)
                    {
                        sReader.Close();
                        sReader.Dispose();
                    }
                    if (responseStream != null)
                    {
                        responseStream.Close();
                        responseStream.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
            return result;
        }

        #region 订单下载到服务器
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            // Returns the presenter's result; GetXPClient ignores it.
            IShopDYXDCJDDPresenter shopset = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>();
            return shopset.EditShop(shop);
        }

        /// <summary>
        /// 获取订购信息并保存店铺
        /// </summary>
        /// <param name="shop"></param>
        private static void DownloadOrderInfo(Sys_shop shop)
        {
            bool isRight = true;
            // Logs in with the shop's stored username and the MD5 of its decrypted password, then
            // asks the user service for the subscription under DYXDCJDDServiceCode.
            Renrafen.ApiClient.Request.Login.LoginRequest loginRr = new Renrafen.ApiClient.Request.Login.LoginRequest(LoginDomainName);
            loginRr.UserName = shop.Sszgusername;
            loginRr.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            Renrafen.ApiClient.Response.Login.LoginResponse loginRsp = loginRr.GetResponse();
            if (loginRsp != null && loginRsp.IsOk)
            {
                string sequence = loginRsp.Sequence;
                var serviceRsp = Renrafen.ApiClient.Service.UserService.GetUserService(sequence, DYXDCJDDServiceCode, string.Empty, false);
                // An error response and a missing response both mark the lookup as failed.
                if (serviceRsp != null && serviceRsp.IsError)
                {
                    isRight = false;
                }
                else if (serviceRsp == null)
                {
                    isRight = false;
                }
                else
                {
                    // Moves the expiry to one second before the following day, so a date at
                    // midnight becomes 23:59:59 of that same day.
                    shop.OrderDeadLine = DataConvert.ToDateTime(serviceRsp.ExpiryDate).AddDays(1).AddSeconds(-1);
                    // The checks run in order: three days or fewer remaining sets state 2;
                    // otherwise a future deadline sets state 1.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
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

                    shop.OrderVerNum = DataConvert.ToInt(serviceRsp.VersionNum);
                    // Version number 0 gets the trial label and is stored as 1; any other number
                    // gets the standard label.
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
            else
            {
                isRight = false;
            }

            if (!isRight)
            {
                // When the login or service lookup fails, the order server check is tried instead;
                // its returned message is not used here.
                CheckTSDYXDCJDDServer(shop);
            }
            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            }
            // The shop is saved whether or not either lookup succeeded.
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        private static string CheckTSDYXDCJDDServer(Sys_shop shop)
        {
            // Asks the order server about this shop, keyed by the app key and the shop's Appkey.
            // Returns an empty string when a record is found, a closing message when the action
            // type is 1, and the not-found message otherwise.
            string result = "未查询到订购信息";
            string url = DYXDCJDDAppInfo.AuthOrderUrl + string.Format("?AppId={0}&ShopId={1}&renrafenPassword={2}"
                , DYXDCJDDAppInfo.Application_AppKey, shop.Appkey, DYXDCJDDAppInfo.GetSszgpassword());
            string strResult = HttpGet(url);
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(strResult);
            // A non-empty errMsg is only logged, which leaves the shop unchanged and the not-found
            // message as the result.
            if (!string.IsNullOrEmpty(jsonObj["errMsg"].ToString()))
            {
                Log.WriteLog("校验抖音服务器推送数据失败!" + jsonObj["errMsg"].ToString());
            }
            else
            {
                // data holds a JSON string, so it is parsed a second time to read the record.
                var dataObj = (JObject)JsonConvert.DeserializeObject(jsonObj["data"].ToString());
                int id = DataConvert.ToInt(dataObj["Id"]);
                if (id >= 0)
                {
                    result = "";
                    string serviceCode = dataObj["SpecValue"].ToString();
                    string actionType = dataObj["ActionType"].ToString();
                    DateTime serviceEndTime = DataConvert.ToDateTime(dataObj["ServiceEndTime"]);
                    shop.OrderVer = serviceCode;
                    // Action type 1 ends the subscription at once with state 0; any other type
                    // takes the service end time as the deadline.
                    if (actionType == "1")
                    {
                        shop.OrderDeadLine = DateTime.Now;
                        shop.OrderState = 0;
                        result = "授权已关闭!";
                    }
                    else
                    {
                        shop.OrderDeadLine = serviceEndTime;
                    }
                }
            }
            return result;
        }
        #region 处理接口返回方法
        /// <summary>
        /// 处理GET请求结果
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <returns></returns>
        private static string doGet(string url)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the longer one set by GetWebRequest. Any failure
                // is logged and turns into an empty string.
                req.Timeout = 15000;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                // UTF-8 is used when the response names no character set.
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }

                Encoding encod = Encoding.GetEncoding(charset);
                return GetResponseAsString(rsp, encod);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return "";
            }
        }
        #endregion

        #region 得到对象
        /// <summary>
        /// 得到 HttpWeb 请求对象.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            // Keep-alive is on and the timeout is 3000000 ms, which is 50 minutes; doGet shortens
            // it.
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
            return req;
        }


        /********************************************
         * Stream 转换.
         *********************************************/

        /// <summary>
        /// 得到 http 响应的字符串.
        /// </summary>
        /// <param name="rsp"></param>
        /// <param name="encoding">编码</param>
        /// <returns>响应的字符串</returns>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // The reader, stream and response are all closed in finally, so the response cannot be
            // read again after this returns.
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null) { reader.Close(); reader.Dispose(); }
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }
        }
        #endregion
        #endregion
    }
}
