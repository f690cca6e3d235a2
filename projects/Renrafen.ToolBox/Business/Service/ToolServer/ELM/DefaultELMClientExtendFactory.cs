/*
 * Creates API clients for shops whose Sysid matches ELMInfo.SysId, after reloading the shop under
 * a shared lock and checking its subscription deadline and stored authorization. Loading a shop
 * whose OrderDeadLine has passed runs CheckELMApp, which logs in to the account service,
 * recomputes the subscription fields and saves the shop. The session path refreshes tokens with a
 * form-encoded POST, stores them encrypted on the shop, and uses a static flag and counter so
 * concurrent callers let a single thread do the refresh while the others reload the saved result.
 * The DAO fields, the two lock objects, the flag and the counter are static and shared by every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer.ELM
{
    /// <summary>
    /// Every member is static, so the class keeps no per-instance state and all callers share the
    /// fields below.
    /// </summary>
    public class DefaultELMClientExtendFactory
    {
        /// <summary>
        /// Created lazily inside GetShopById. GetSession calls this field directly when saving or
        /// reloading a shop, so it relies on GetShopById having run at least once before.
        /// </summary>
        private static IShopSetDao _shopSetDao = null;

        /// <summary>
        /// Created lazily by CheckELMApp and used only to save the shop after its subscription
        /// check.
        /// </summary>
        private static IShopDataDao _shopDataDao = null;

        /// <summary>
        /// Serializes shop reloads, reauthorization in VerifySession and token refresh in
        /// GetSession. C# locks are reentrant, so code already holding this lock can call
        /// GetShopById without blocking itself.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Guards only the increments and decrements of _waitCount.
        /// </summary>
        private static object _lockCount = new object();
        /// <summary>
        /// 等待单例下载 开通试用时间的处理
        /// </summary>
        private static bool _isWait = false;

        /// <summary>
        /// 等待的店铺数量
        /// </summary>
        private static int _waitCount = 0;

        /// <summary>
        /// Reads the shop fresh on every call. When its deadline has passed, CheckELMApp updates
        /// the same object in place and persists it, so the returned shop already carries the
        /// recomputed OrderDeadLine, OrderState and version fields. A missing shop comes back as
        /// null with no check.
        /// </summary>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            Sys_shop shop = _shopSetDao.GetShopById(shopId);
            // The comparison is <=, so a deadline exactly equal to the current time already counts
            // as expired.
            if (shop != null && shop.OrderDeadLine <= DateTime.Now)
            {
                CheckELMApp(shop);
            }
            return shop;
        }

        /// <summary>
        /// 根据 shopid获取 XpClient对象,店铺存在，是饿了么店铺，并且授权正确
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static DefaultELMClientExtend GetXPClient(int shopId)
        {
            DefaultELMClientExtend xpClient = null;
            // An id of zero or below returns null without touching the database.
            if (shopId > 0)
            {
                Sys_shop shop = null;
                // Taken because GetShopById may assign the shared DAO and may write the shop
                // through CheckELMApp. This also serializes the load with the token refresh in
                // GetSession.
                lock (_lockObj)
                {
                    //切换的时候获取最新的
                    shop = GetShopById(shopId);
                }
                //是否是饿了么店铺
                if (shop != null && shop.Sysid == ELMInfo.SysId)
                {
                    string session = "";
                    //确认授权验证信息
                    if (VerifySession(shop))
                    {
                        // The client is built only when the shop exists, its Sysid matches and
                        // VerifySession returns true. Any other case returns null.
                        xpClient = new DefaultELMClientExtend(ELMInfo.RequestURL,
                            ELMInfo.AppKey,
                            ELMInfo.AppSecret, session);
                    }
                }
            }
            return xpClient;
        }
        /// <summary>
        /// 根据 shopid获取 XpClient对象,店铺存在，是饿了么店铺，并且授权正确
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static DefaultELMClientExtend GetXPClient(int shopId, bool needRefresh)
        {
            // Takes the same steps as the one-argument overload: lock and reload, check Sysid, run
            // VerifySession, then create the client.
            DefaultELMClientExtend xpClient = null;
            if (shopId > 0)
            {
                Sys_shop shop = null;
                lock (_lockObj)
                {
                    //切换的时候获取最新的
                    shop = GetShopById(shopId);
                }
                //是否是饿了么店铺
                if (shop != null && shop.Sysid == ELMInfo.SysId)
                {
                    string session = "";
                    //确认授权验证信息
                    if (VerifySession(shop))
                    {
                        xpClient = new DefaultELMClientExtend(ELMInfo.RequestURL,
                            ELMInfo.AppKey,
                            ELMInfo.AppSecret, session);
                    }
                }
            }
            return xpClient;
        }



        /// <summary>
        /// 确认会话是否有效
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool VerifySession(Sys_shop shop)
        {
            // A null shop is reported as unverified.
            if (shop == null)
            {
                return false;
            }
            string token = String.Empty; 
            // Reauthorization is attempted only when Authcode is empty or the deadline has passed.
            // Otherwise the method returns true without any database or network call.
            if (String.IsNullOrEmpty(shop.Authcode) || (shop.OrderDeadLine <= DateTime.Now))
            {
                lock (_lockObj)
                {
                    #region  请求重新授权
                    //重新获取
                    shop = GetShopById(shop.Id);
                    // The reload through GetShopById may already have run CheckELMApp and moved
                    // the deadline forward, so it is tested again. An empty Authcode with a future
                    // deadline skips EditShop and reaches return true.
                    if (shop.OrderDeadLine <= DateTime.Now)
                    {
                        IShopELMPresenter busShop = ObjectGetter.GetPresenter<IShopELMPresenter>();
                        // EditShop asks the presenter to redo the shop's authorization. A false
                        // result fails verification at once.
                        var flag = busShop.EditShop(shop);
                        if (flag)
                        {
                            // Reloaded after a successful edit. Verification passes only if the
                            // stored deadline now lies in the future.
                            shop = GetShopById(shop.Id);
                            //验证授权时间
                            if (shop.OrderDeadLine <= DateTime.Now)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    #endregion
                }
            }
            return true;
        }

        /// <summary>
        /// 获取访问凭证（会话码）
        /// </summary>
        /// <returns></returns>
        private static string GetSession(Sys_shop shop)
        {
            // Delegates with needRefresh false, so only a missing or near-expiry token triggers a
            // refresh.
            return GetSession(shop, false);
        }

        private static string GetSession(Sys_shop shop, bool needRefresh)
        {
            // A null shop gives an empty session string.
            if (shop == null)
            {
                return "";
            }

            string token = String.Empty;
            // Uses the same condition as VerifySession, but here EditShop runs on the passed
            // object, outside the lock and before any reload. On success the shop is reloaded
            // under the lock and its Authcode decrypted. On failure the empty string is returned.
            if (String.IsNullOrEmpty(shop.Authcode) || (shop.OrderDeadLine <= DateTime.Now))
            {
                IShopELMPresenter busShop = ObjectGetter.GetPresenter<IShopELMPresenter>();
                var flag = busShop.EditShop(shop);
                if (flag)
                {
                    //重新获取
                    lock (_lockObj)
                    {
                        shop = GetShopById(shop.Id);
                    }
                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                }

                return token;
            }
            //单线程模式回数据
            //从缓存中取出来的都是加密过的代码 
            if (
              (
                !(!String.IsNullOrEmpty(shop.Authcode) && shop.R2_expires_in != DateTime.MinValue)
                ||
                //令牌到期前最后一分钟刷新 判断是否需要刷新token
                (shop.R2_expires_in <= DateTime.Now.AddMinutes(1))
              ) || needRefresh

              )
            {
                // The block above runs when the token is missing, when R2_expires_in still holds
                // DateTime.MinValue, when expiry is within one minute, or when needRefresh is set.
                // Example: expiry 10:00:30, now 09:59:45, now plus one minute 10:00:45 is at or
                // after expiry, so a refresh starts. The counter records threads inside this
                // block.
                lock (_lockCount)
                {
                    _waitCount++;
                }
                //访问数据库 同时只能有一个
                lock (_lockObj)
                {
                    //重新判断是否有效
                    //防止其他线程拿到了最新的
                    if (!_isWait)
                    {
                        // The first thread to take the lock while _isWait is false does the
                        // refresh. Threads that queued behind it see the flag set and reload the
                        // shop from the database instead, picking up the tokens it saved.
                        try
                        {
                            // Set before any network call so threads waiting on the lock skip a
                            // second refresh.
                            _isWait = true;
                            //刷新ELM操作
                            var flag = AuthTokenRefresh(ref shop);
                            //先刷新掉 post服务
                            if (flag)
                            {
                                // The second refresh runs only after AuthTokenRefresh has put new
                                // tokens on the shop. The shop is saved only when both refreshes
                                // succeed. If the second fails, the presenter's EditShop runs
                                // instead.
                                var f = ELMPopAuthTokenRefresh(shop);
                                if (f)
                                {
                                    // Persists the encrypted access token, refresh token and
                                    // expiry written by AuthTokenRefresh.
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    IShopELMPresenter busShop = ObjectGetter.GetPresenter<IShopELMPresenter>();
                                    var result2 = busShop.EditShop(shop);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception during refresh, whether network, JSON or decryption,
                            // falls back to EditShop and is logged.
                            IShopELMPresenter busShop = ObjectGetter.GetPresenter<IShopELMPresenter>();
                            var result = busShop.EditShop(shop);

                            Log.WriteLog("自动获取授权信息失败");
                            Log.WriteLog(ex);
                        }
                    }
                    else
                    {
                        //重复获取token
                        shop = _shopSetDao.GetShopById(shop.Id);
                    }
                    
                } 
                lock (_lockCount)
                {
                    _waitCount--;
                }

            }

            // _isWait is cleared only when the counter is back to zero. Callers that never entered
            // the refresh block also reach this check.
            if (_waitCount == 0)
            {
                _isWait = false;
            }

            // Stored tokens are always encrypted, so they are decrypted before being returned. An
            // empty Authcode returns the empty string in token.
            if (!String.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return token;
         
        }

        /// <summary>
        /// 刷新饿了么token 
        /// 重复调用两次是两个接口 
        /// 而且报错也不一样
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool ELMPopAuthTokenRefresh(Sys_shop shop)
        {
            // The bool result decides in GetSession whether the refreshed shop is saved or
            // EditShop is called.
            return APIELMOrderService.elmPopAuthTokenRefresh(shop);
        }

        /// <summary>
        /// 刷新ELM的令牌
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool AuthTokenRefresh(ref Sys_shop shop)
        {
            // The refresh token is kept encrypted in the shop's Appsecret field and is decrypted
            // only for this request.
            var refresh_token =  RijndaelCrypt.DecryptTo(shop.Appsecret);
            var responseStr = "";
            var appKey = ELMInfo.AppKey;
            var appSecret = ELMInfo.AppSecret;
            // The token endpoint is fixed in code. string.Format with no arguments returns it
            // unchanged.
            var url = string.Format("https://waimaiopen.meituan.com/api/v1/oauth/token");
            // The signing input is the URL and query with the app secret appended directly after
            // the refresh token, with no separator. Example: key "k", token "t", secret "s" gives
            // url + "?app_id=k&grant_type=refresh_token&refresh_token=ts", which is passed to
            // ELMInfo.createSign.
            var str = url + "?app_id=" + appKey + "&grant_type=refresh_token&refresh_token=" + refresh_token + appSecret;
            // BuildQuery drops empty values, so an empty refresh token is left out of the posted
            // body even though it was part of the signing input.
            var param = new Dictionary<string, string>()
            {
                { "app_id", appKey },
                { "grant_type", "refresh_token" },
                { "refresh_token", refresh_token },
                { "sig", ELMInfo.createSign(str) }
            };
            // HttpPost returns an empty string when every attempt fails.
            responseStr = HttpPost(url, param);
            //解析json
            JObject o = (JObject)JsonConvert.DeserializeObject(responseStr);
            // The empty-string test comes first, so an empty reply short-circuits before o is
            // indexed. Only a status of "0" counts as success.
            if (!String.IsNullOrEmpty(responseStr) && o["status"] != null && o["status"].ToString() == "0")
            {
                // New tokens are stored encrypted, and expiry is now plus expires_in seconds.
                // Example: "3600" at 09:00:00 gives 10:00:00, so GetSession starts refreshing from
                // 09:59:00.
                shop.Authcode = RijndaelCrypt.EncryptTo( o["access_token"].ToString());
                shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(o["expires_in"].ToString()));
                shop.Appsecret = RijndaelCrypt.EncryptTo(o["refresh_token"].ToString());
                return true;
            }
            else
            {
                // On failure the raw reply is logged and the shop is left unchanged.
                Log.WriteLog(String.Format("刷新美团团好货token失败! 接口返回结果:{0}", responseStr));
                return false;
            }
        }

        /// <summary>
        /// HTTP GET方式请求数据.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <returns></returns>
        public static string HttpGet(string url)
        {
            var responseStr = "";
            int attempt = 0;
            HttpWebRequest webRequest = null;
            HttpWebResponse response = null;
            Stream responseStream = null;
            StreamReader streamReader = null;
            // attempt starts at 0 and runs to 3, so there are up to four attempts. A reply counts as
            // success only when err_code is "0" and message is "success".
            while (attempt <= 3)
            {
                string responseContent = "";
                webRequest = null;
                response = null;
                responseStream = null;
                streamReader = null;
                try
                {
                    // UrlUtil builds the request. HttpWebRequest throws a WebException for error
                    // status codes, which lands in the catch.
                    webRequest = UrlUtil.GetHttpWebRequest(url);
                    webRequest.Method = "GET";
                    webRequest.KeepAlive = false;
                    response = (HttpWebResponse)webRequest.GetResponse();
                    responseStream = response.GetResponseStream();
                    streamReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                    responseContent = streamReader.ReadToEnd();
                    // A reply that is not a JSON object makes this cast throw. The catch counts
                    // that as an attempt and retries without sleeping.
                    JObject o = (JObject)JsonConvert.DeserializeObject(responseContent);
                    if (o["err_code"] != null && o["message"] != null
                        && o["err_code"].ToString() == "0" && o["message"].ToString() == "success")
                    {
                        responseStr = responseContent;
                        break;
                    }
                    // The one-second pause follows only parseable replies that did not report
                    // success, not exceptions.
                    attempt++;
                    System.Threading.Thread.Sleep(1000);

                }
                catch (Exception ex)
                {
                    attempt++;
                    Log.WriteLog(ex);
                    Log.WriteLog(String.Format("获取饿了么token失败!  接口返回结果:{0}", responseContent));
                }
                finally
                {
                    // The reader, stream and response are closed at the end of each iteration, so
                    // each retry starts with fresh objects.
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader.Dispose();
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
            // Stays empty when no attempt produced a success reply.
            return responseStr;
        }

        /// <summary>
        /// HTTP POST方式请求数据.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="parameters">POST的数据.</param>
        /// <returns></returns>
        public static string HttpPost(string url,
            IDictionary<string, string> parameters)
        {

            var responseStr = "";
            // attempt starts at 1 here, so there are at most three attempts. Any non-empty reply that
            // parses to a JSON object counts as success, whatever its status.
            int attempt = 1;
            HttpWebRequest webRequest = null;
            WebResponse response = null;
            Stream requestStream = null;
            StreamReader streamReader = null;
            string responseContent = String.Empty;
            string strPostData = string.Empty;
            while (attempt <= 3)
            {
                responseContent = string.Empty;
                strPostData = string.Empty;
                try
                {
                    webRequest = null;
                    response = null;
                    requestStream = null;
                    streamReader = null;
                    // The body is rebuilt on each attempt from the same dictionary.
                    strPostData = BuildQuery(parameters);
                    byte[] bs = System.Text.Encoding.UTF8.GetBytes(strPostData);
                    webRequest = (HttpWebRequest)WebRequest.Create(url);
                    webRequest.Method = "POST";
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength is the UTF-8 byte count of the encoded body, which must match
                    // the bytes written below.
                    webRequest.ContentLength = bs.Length;
                    using (System.IO.Stream inputStream = webRequest.GetRequestStream())
                    {
                        inputStream.Write(bs, 0, bs.Length);
                    }
                    using (System.Net.WebResponse resp = webRequest.GetResponse())
                    {
                        response = resp;
                        streamReader = new StreamReader(resp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        responseContent = streamReader.ReadToEnd();
                    }
                    // An empty reply deserializes to null, so the success test fails and the loop
                    // sleeps and retries.
                    JObject o = (JObject)JsonConvert.DeserializeObject(responseContent);
                    if (!String.IsNullOrEmpty(responseContent) && o != null)
                    {
                        responseStr = responseContent;
                        break;
                    }
                    attempt++;
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    attempt++;
                    Log.WriteLog(ex);
                    Log.WriteLog(String.Format("刷新饿了么token 失败! 接口返回结果:{0}", responseContent));
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader.Dispose();
                    }
                    if (requestStream != null)
                    {
                        requestStream.Close();
                        requestStream.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
            return responseStr;
        }

        /// <summary>
        /// 构造query字符串
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string BuildQuery(IDictionary<String, String> parameters)
        {
            StringBuilder query = new StringBuilder();
            // Records whether a pair has already been appended, so "&" goes only between pairs.
            bool flag = false;

            foreach (KeyValuePair<string, string> parameterPair in parameters)
            {
                string param = parameterPair.Key;
                string value = parameterPair.Value;

                // Pairs with a null or empty key or value are skipped. Keys are appended as given,
                // and only values are encoded. Example: {a:"1", b:"", c:"x y"} gives "a=1&c=x+y".
                // Pair order follows the dictionary's enumeration.
                if (!string.IsNullOrEmpty(param) && !string.IsNullOrEmpty(value))
                {
                    if (flag)
                    {
                        query.Append("&");
                    }

                    query.Append(param);

                    query.Append("=");

                    //使用utf-8对value做urlencode
                    String encodedValue = null;

                    try
                    {
                        encodedValue = HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        // The fallback encodes a space as %20 rather than the + produced by
                        // HttpUtility.
                        encodedValue = Uri.EscapeDataString(value);
                    }

                    query.Append(encodedValue);

                    flag = true;
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// 重新编辑店铺授权信息
        /// </summary>
        /// <returns></returns>
        private static bool ReGetAuthCode(Sys_shop shop)
        {

            // Returns the presenter's EditShop result for the given shop, the same call used
            // inline in VerifySession and GetSession.
            IShopELMPresenter busShop = ObjectGetter.GetPresenter<IShopELMPresenter>();
            return busShop.EditShop(shop);

        }
        /// <summary>
        /// 确认是否开通饿了么应用
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        static string CheckELMApp(Sys_shop shop)
        {
            // Returns user-facing error text. The text is empty when login and lookup succeed, or
            // when an error carries no usable message.
            var errorMsg = string.Empty;
            //请求
            LoginRequest req = new LoginRequest(LoginDomainName);
            req.UserName = shop.Sszgusername;
            // The stored password is decrypted and then hashed with MD5Crypt before login.
            req.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            Renrafen.ApiClient.Response.Login.LoginResponse res = req.GetResponse();
            if (res != null && res.IsOk)
            {
                //登陆成功，拿订购信息
                string sequence = res.Sequence;
                // The sequence from the login response identifies the session for the subscription
                // lookup under ELMInfo.ServiceCode.
                GetUserServiceResponse USres = UserService.GetUserService(sequence, ELMInfo.ServiceCode, string.Empty, false);
                if (USres != null && USres.IsError)
                {
                    // One specific error code gets a fixed message. Every other error shows the
                    // service's own message.
                    if (USres.ErrorCode == "1006")
                    {
                        errorMsg = "该云帆账号未订购云帆助手饿了么服务或订购的服务已过期" + Environment.NewLine + "请先订购云帆助手饿了么服务";
                    }
                    else
                    {
                        errorMsg = USres.ErrorMessage + ",请重新单击“保存”按钮";
                    }
                }
                else if (USres != null)
                {
                    // The deadline becomes the last second of the expiry day: expiry day D plus
                    // one day minus one second is D 23:59:59.
                    shop.OrderDeadLine = DataConvert.ToDateTime(USres.ExpiryDate).AddDays(1).AddSeconds(-1);
                    //服务到期时间距离现在小于3天的时候，OrderState=2
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        shop.OrderState = 2;
                    }
                    //如果用户没有过期，那么订单状态为1
                    else if (shop.OrderDeadLine > DateTime.Now)
                    {
                        shop.OrderState = 1;
                    }
                    //其他的情况为过期     在线开通应用时间小于当前时间为过期  
                    else
                    {
                        shop.OrderState = 0;
                    }
                    // A version number of 0 is stored as the trial label with OrderVerNum raised
                    // to 1. Any other number is stored as the standard label.
                    shop.OrderVerNum = DataConvert.ToInt(USres.VersionNum);
                    //版本注释需要转变为汉语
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
            else if (res != null && res.IsError)
            {
                // Only a positive sub-error code produces a message. Its account and password
                // wording is rewritten for display.
                var subCode = DataConvert.ToInt(res.SubErrorCode);
                if (subCode > 0)
                {
                    errorMsg = res.SubErrorMessage;
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        errorMsg = errorMsg.Replace("账号", "云帆账号");
                        errorMsg = errorMsg.Replace("用户名", "云帆账号");
                        errorMsg = errorMsg.Replace("密码", "云帆密码");
                        errorMsg += "。请重新输入云帆账号和密码";
                    }
                }
            }

            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            }
            // The shop is saved on every path. After a failed login its OrderDeadLine is
            // unchanged, so the next GetShopById runs this check again.
            _shopDataDao.InsertOrUpdateShop(shop);

            return errorMsg;
        }

        /// <summary>
        /// 登录服务的域名
        /// </summary>
        private static string LoginDomainName
        {
            get
            {
                // Read from configuration on every access; no value is cached.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
    }
}
