/*
 * Routes typed order API requests for a shop to a per-shop client and re-authorizes the shop when
 * calls fail. The public order methods forward to ResponseData, which takes a client from
 * DefaultGALLATORClientExtendFactory, returns a code -1 response when none exists, and logs
 * non-zero codes. GetResponse loads the shop under _lockObj. When the token check or a 4001 code
 * calls for it, GetResponse prompts through the shop presenter while holding that lock, then marks
 * the shop so repeat failures skip the prompt until a 10-second timer clears the mark. Static
 * helpers exchange an authorization code for tokens through a signed form POST tried up to three
 * times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using ELVIVEL.Request;
using ELVIVEL.Response;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.ToolServer.GALLATOR
{
    /// <summary>
    /// _lockObj guards the shop lookup, the prompt markers, _shopIdList and _isAuthing, and it is
    /// shared between GetResponse and the timer handler.
    /// </summary>
    class APIMTTHHOrderService : IService.ToolServer.GALLATOR.IAPIMTTHHOrderServer, IServiceBase
    {
        /// <summary>
        /// Resolved lazily by GetShopById. GetResponse's token-update branch calls
        /// InsertOrUpdateShop on it directly, which works because GetShopById has always run
        /// earlier in that same call.
        /// </summary>
        IShopSetDao _shopSetDao = null;
        object _lockObj = new object();
        /// <summary>
        /// Maps a shop id to true right after an authorization prompt for that shop. While the
        /// value is true, GetResponse skips prompting and calls the API directly. The timer sets it
        /// back to false but never removes the key.
        /// </summary>
        Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>();
        /// <summary>
        /// Shop ids that have been prompted at least once; the timer walks this list to reset their
        /// markers. Ids are added once (guarded by Contains) and never removed here.
        /// </summary>
        List<int> _shopIdList = new List<int>();
        /// <summary>
        /// A Forms timer raises Tick on the thread that owns the message loop, so ticks depend on
        /// that loop running. With Interval 10000 ms, a shop's prompt marker survives roughly up to
        /// 10 seconds.
        /// </summary>
        System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer() {Interval = 10000,Enabled = true};
        private bool _isAuthing = false;
        public APIMTTHHOrderService()
        {
            _timer.Tick +=new EventHandler(timer_Tick);
        }

        private void timer_Tick(object sender , EventArgs e)
        {
            // The timer tries the _lockObj that GetResponse holds around the prompt, so markers are
            // never cleared halfway through an authorization; a tick that finds it held is
            // skipped. Skipping while _isAuthing keeps the current prompt's marker intact.
            if(!System.Threading.Monitor.TryEnter(_lockObj))
            {
                return;
            }
            try
            {
                if(_shopAndShowAuthCodeDic != null &&_shopAndShowAuthCodeDic.Count > 0 && !_isAuthing)
                {
                    // Only ids recorded in _shopIdList are reset, and only to false, so a later
                    // GetResponse still finds the key but reads false and prompts again.
                    for(int i = 0 ; i < _shopIdList.Count ; i++)
                    {
                        if(_shopAndShowAuthCodeDic.ContainsKey(_shopIdList[i]))
                        {
                            _shopAndShowAuthCodeDic[_shopIdList[i]] = false;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(_lockObj);
            }
        }

        #region 订单部分接口
        /// <summary>
        /// 用于详情页退款状态批量查询
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderBatchGetRefundInfoResponse OrderBatchGetRefundInfo(ELVIVEL.Request.OrderBatchGetRefundInfoRequest request, int shopid)
        {
            // Each order method below has this same shape: the request type implements
            // IMTTHHRequest of its own response type, which fixes T, so ResponseData hands back
            // that typed response without a cast at the call site.
            return ResponseData<ELVIVEL.Response.OrderBatchGetRefundInfoResponse, ELVIVEL.Request.OrderBatchGetRefundInfoRequest>(request, shopid);
        }
        /// <summary>
        /// 用于查询订单正向状态的批量查询
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderBatchGetStatusResponse OrderBatchGetStatus(ELVIVEL.Request.OrderBatchGetStatusRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderBatchGetStatusResponse, ELVIVEL.Request.OrderBatchGetStatusRequest>(request, shopid);
        }
        /// <summary>
        /// 获取订单详情信息（含买家留言）
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderDetailResponse OrderDetail(ELVIVEL.Request.OrderDetailRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderDetailResponse, ELVIVEL.Request.OrderDetailRequest>(request, shopid);
        }

        /// <summary>
        /// 用于查询某个订单的退款状态
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderGetRefundInfoResponse OrderGetRefundInfo(ELVIVEL.Request.OrderGetRefundInfoRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderGetRefundInfoResponse, ELVIVEL.Request.OrderGetRefundInfoRequest>(request, shopid);
        }
        /// <summary>
        /// 分页查询当前分销商订单列表，商家需要及时把订单拉取到自己的OMS系统，只用于拉取订单，不要用于更新订单状态，如更新订单状态请通过“订单状态推送”
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderListResponse OrderList(ELVIVEL.Request.OrderListRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderListResponse, ELVIVEL.Request.OrderListRequest>(request, shopid);
        }
        /// <summary>
        /// 订单操作
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderPerformResponse OrderPerform(ELVIVEL.Request.OrderPerformRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderPerformResponse, ELVIVEL.Request.OrderPerformRequest>(request, shopid);
        }
        /// <summary>
        /// 调用接口批量解密脱敏字段。
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderBatchDecryptResponse OrderBatchDecrypt(ELVIVEL.Request.OrderBatchDecryptRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderBatchDecryptResponse, ELVIVEL.Request.OrderBatchDecryptRequest>(request, shopid);
        }
        /// <summary>
        /// 调用接口批量加密字段。
        /// </summary>
        /// <param name="request"></param>
        public ELVIVEL.Response.OrderBatchEncryptResponse OrderBatchEncrypt(ELVIVEL.Request.OrderBatchEncryptRequest request, int shopid)
        {
            return ResponseData<ELVIVEL.Response.OrderBatchEncryptResponse, ELVIVEL.Request.OrderBatchEncryptRequest>(request, shopid);
        }
        #endregion
		
		/// <summary>
		/// GetResponse calls this inside lock(_lockObj), so on that path the lazy DAO creation and
		/// the lookup run one thread at a time.
		/// </summary>
		private Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        public static string GetServerToken(Sys_shop shop)
        {
            return "";
        }

        /// <summary>
        /// Exchanges shop.AuthCode for tokens. On success it overwrites AuthCode with the access
        /// token and AppSecret with the refresh token, and sets R2_expires_in and W2_expires_in to
        /// now plus the returned second counts. For example, expires_in 3600 sets the expiry one
        /// hour from DateTime.Now (local time). The return value together with error is the only
        /// outcome a caller sees.
        /// </summary>
        public static bool GetTokenMessage(ref ViewEntity.ShopViewEntity shop, out string error)
        {
            error = "";
            try
            {
                string sHtml = "";
                string authCode = shop.AuthCode;
                // Returns before any network call, so an empty code never reaches the server.
                if (string.IsNullOrEmpty(authCode))
                {
                    error = "授权码为空!";
                    return false;
                }
                string url = "https://waimaiopen.meituan.com/api/v1/oauth/token";
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("app_id", Cache.GALLATORInfo.AppKey);
                dic.Add("grant_type", "authorization_code");
                dic.Add("code", authCode);
                // The signed text is the URL, then the query with keys in alphabetical order
                // (app_id, code, grant_type), then the secret appended directly. For app key K,
                // code C and secret S it reads url?app_id=K&code=C&grant_type=authorization_codeS.
                string strSignSource = url + "?app_id=" + Cache.GALLATORInfo.AppKey + "&code=" + authCode + "&grant_type=authorization_code"+ Cache.GALLATORInfo.AppSecret;
                dic.Add("sig", Cache.GALLATORInfo.createSign(strSignSource));
                // When all three HttpPost attempts fail, the empty result yields no JObject, so
                // control reaches the generic failure branch.
                sHtml = HttpPost(url, dic);
                JObject jo = (JObject)JsonConvert.DeserializeObject(sHtml);
                // Status is compared as the string "0". If a success reply lacks access_token,
                // expires_in, refresh_token or re_expires_in, the null dereference is caught below
                // and reported as the generic failure.
                if (jo != null && jo["status"] != null && jo["status"].ToString() == "0")
                {
                    shop.AuthCode = jo["access_token"].ToString();

                    shop.R2_expires_in = DateTime.Now.AddSeconds(CommonUtil.DataConvert.ToInt(jo["expires_in"].ToString()));
                    shop.AppSecret = jo["refresh_token"].ToString();
                    shop.W2_expires_in = DateTime.Now.AddSeconds(CommonUtil.DataConvert.ToInt(jo["re_expires_in"].ToString()));
                    shop.HasExpiryInfo = true;
                    return true;
                }
                else if (jo != null && jo["message"] != null && !string.IsNullOrEmpty(jo["message"].ToString()))
                {
                    error = jo["message"].ToString();
                    return false;
                }
                else
                {
                    error = "获取授权码失败!";
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                error = "获取授权失败!";
                return false;
            }
        }
        public static bool gallatorPopAuthTokenRefresh(Sys_shop shop)
        {
            return true;
        }
        /// <summary>
        /// Copies the view entity into a new Sys_shop, encrypting the access and refresh tokens
        /// with RijndaelCrypt.EncryptTo while copying the account fields as they are. It then hands
        /// the result to gallatorPopAuthTokenRefresh and discards that call's bool.
        /// </summary>
        private static void uploadServer(ref ViewEntity.ShopViewEntity shop)
        {
            Sys_shop shopNew = new Sys_shop();
            shopNew.Authcode = RijndaelCrypt.EncryptTo(shop.AuthCode);
            shopNew.Appsecret = RijndaelCrypt.EncryptTo(shop.AppSecret);
            shopNew.R2_expires_in = shop.R2_expires_in;
            shopNew.Sysid = Cache.GALLATORInfo.SysId;
            shopNew.Sszgusername = shop.SsUserName;
            shopNew.Password = shop.SsPwd;
            shopNew.Username = shop.Acount;
            shopNew.Name = shop.ShopName;
            gallatorPopAuthTokenRefresh(shopNew);
        }

        /// <summary>
        /// With no JSON attributes, Newtonsoft uses these property names as the JSON keys exactly
        /// as written, including the lower-case mallid.
        /// </summary>
        private class shopAuthInfoJson
        {
            public string mallid
            {
                get;
                set;
            }
            public string Access_token
            {
                get;
                set;
            }
            public string Refresh_token
            {
                get;
                set;
            }
            public string Expiretime
            {
                get;
                set;
            }
            public DateTime Modifytime
            {
                get;
                set;
            }
            public string Sszgusername
            {
                get;
                set;
            }
            public int Sysid
            {
                get;
                set;
            }
            public string Remark1
            {
                get;
                set;
            }
            public string Mallname
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Modifytime and Remark1 are left unset, so they serialize as their default values.
        /// Expiretime uses 24-hour HH, so an expiry at 2:05:09 PM renders its time as 14:05:09.
        /// </summary>
        private static string GetParameter(Sys_shop shop)
        {
            shopAuthInfoJson shopInfo = new shopAuthInfoJson();
            shopInfo.mallid = shop.Username;
            shopInfo.Access_token = shop.Authcode;
            shopInfo.Refresh_token = shop.Appsecret;
            shopInfo.Expiretime = shop.R2_expires_in.ToString("yyyy-MM-dd HH:mm:ss");
            shopInfo.Sysid = Cache.GALLATORInfo.SysId;
            shopInfo.Sszgusername = shop.Sszgusername;
            shopInfo.Mallname = shop.Name;
            return JsonConvert.SerializeObject(shopInfo);
        }

        /// <summary>
        /// Tries at most three times with num counting attempts. A response that is non-empty and
        /// parses to a JSON object ends the loop and is returned. A reply that is readable but
        /// unusable bumps num and sleeps one second. An exception, including JSON that is not an
        /// object or not valid, bumps num with no sleep. Example: attempt 1 throws, attempt 2
        /// returns empty and sleeps, attempt 3 succeeds and is returned. If all three fail, the
        /// result is the empty string.
        /// </summary>
        public static string HttpPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = null;
            WebResponse rsp = null;
            Stream reqStream = null;
            StreamReader streamReader = null;
            int num = 1;
            string strsuc = string.Empty;
            while (num <= 3)
            {
                string result = "";
                string param = "";
                try
                {
                    req = null;
                    rsp = null;
                    reqStream = null;
                    streamReader = null;
                    result = string.Empty;
                    // The body is rebuilt each attempt from the same dictionary, so every retry
                    // sends identical content.
                    param = BuildQuery(parameters);

                    //直接写入POST请求正文
                    byte[] postData = Encoding.UTF8.GetBytes(param);
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength must be the UTF-8 byte count, not the character count, and it
                    // must be set before GetRequestStream is opened.
                    req.ContentLength = postData.Length;
                    using (Stream newStream = req.GetRequestStream())
                    {
                        newStream.Write(postData, 0, postData.Length);
                    }
                    using (rsp = req.GetResponse())
                    {
                        streamReader = new StreamReader(rsp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        result = streamReader.ReadToEnd();
                    }
                    JObject joret = (JObject)JsonConvert.DeserializeObject(result);
                    if (!string.IsNullOrEmpty(result) && joret != null)
                    {
                        strsuc = result;
                        break;
                    }
                    num++;
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex);
                    num++;
                }
                finally
                {
                    // Finally also runs on the break after success, so the reader is closed
                    // whether the attempt succeeded, failed or threw.
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader.Dispose();
                    }
                    if (reqStream != null)
                    {
                        reqStream.Close();
                        reqStream.Dispose();
                    }
                    if (rsp != null)
                    {
                        rsp.Close();
                    }
                }
            }
            return strsuc;
        }

        /// <summary>
        /// Names are appended without encoding and pairs follow the dictionary's enumeration order.
        /// For {"a":"x y","b":""}, the result is "a=x+y", because UrlEncode turns the space into +
        /// and b is dropped.
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }

                    postData.Append(name);
                    postData.Append("=");
                    string encodedValue = null;
                    try
                    {
                        encodedValue = System.Web.HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        // EscapeDataString encodes a space as %20 rather than +, so this fallback
                        // can produce a differently encoded body.
                        encodedValue = Uri.EscapeDataString(value);
                    }

                    postData.Append(encodedValue);
                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        /// <summary>
        /// Overrides the 3000000 ms timeout from GetWebRequest with 15 seconds. It decodes with the
        /// response's declared charset, or UTF-8 when none is declared. An unknown charset name
        /// makes GetEncoding throw, which is logged and turned into an empty string like any other
        /// failure.
        /// </summary>
        private static string doGet(string url)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                req.Timeout = 15000;
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                string CharacterSet = response.CharacterSet;
                if (string.IsNullOrEmpty(CharacterSet))
                {
                    CharacterSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(CharacterSet);

                return GetResponseAsString(response, encoding);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                return "";
            }
        }
        /// <summary>
        /// 获取webrequest
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
            return req;
        }
        /// <summary>
        /// 获取响应内容
        /// </summary>
        /// <param name="rsp"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream result = null;
            StreamReader readStream = null;
            try
            {
                result = rsp.GetResponseStream();
                readStream = new StreamReader(result, encoding);
                return readStream.ReadToEnd();
            }
            finally
            {
                if (readStream != null)
                {
                    readStream.Close();
                    readStream.Dispose();
                }
                if (result != null)
                {
                    result.Close();
                    result.Dispose();
                }
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// 标准客户端方法调用
        /// </summary>
        private T ResponseData<T, TT>(TT request, int shopId)
          where T : ELVIVEL.Common.GALLATORResponse
          where TT: ELVIVEL.Common.IMTTHHRequest<T>
        {
            DefaultGALLATORClientExtend client = DefaultGALLATORClientExtendFactory.GetXPClient(shopId);
            if (client == null)
            {
                ELVIVEL.Common.GALLATORResponse res = Activator.CreateInstance<T>();
                res.code = -1;
                res.message = "调用美团团好货API失败";
                res.Body = "调用美团团好货API失败";
                return (T)res;
            }
            T responseData = client.ExecuteWithRetryTime<T>(request);
            if (responseData != null && responseData.code != 0)
            {
                CommonUtil.Log.WriteLog("API名称:" + request.GetApiName() + ":返回结果:" + responseData.Body);
            }
            return responseData;
        }

        /// <summary>
        /// An unknown shop returns null (res is still null at that point). The token data counts
        /// only when Id is above 0 and Access_token, Expiretime and Refresh_token are all present.
        /// If the stored Authcode already matches, the factory is called with true. Otherwise the
        /// shop is updated, saved through _shopSetDao, and the factory is called without the flag.
        /// </summary>
        public T GetResponse<T>(ELVIVEL.Common.IMTTHHRequest<T> request, int shopId) where T : ELVIVEL.Common.GALLATORResponse
        {
            ELVIVEL.Common.GALLATORResponse res = null;
            DefaultGALLATORClientExtend client = null;
            Sys_shop shop = null;
            lock(_lockObj)
            {
                shop = GetShopById(shopId);
            }
            if(shop == null)
                return (T)res;

            bool needAuth = false;
            string access = GetServerToken(shop);
            if (!string.IsNullOrEmpty(access))
            {
                JObject jo = (JObject)JsonConvert.DeserializeObject(access);
                if (jo != null && jo["Id"] != null && CommonUtil.DataConvert.ToInt(jo["Id"])>0 && jo["Access_token"] != null && jo["Expiretime"] != null && jo["Refresh_token"] != null) 
                {
                    if(shop.Authcode == jo["Access_token"].ToString())
                    {
                        client = DefaultGALLATORClientExtendFactory.GetXPClient(shopId, true);
                    }
                    else
                    {
                        shop.Authcode = jo["Access_token"].ToString();
                        shop.R2_expires_in = CommonUtil.DataConvert.ToDateTime(jo["Expiretime"]);
                        shop.Appsecret = jo["Refresh_token"].ToString();
                        _shopSetDao.InsertOrUpdateShop(shop);
                        client = DefaultGALLATORClientExtendFactory.GetXPClient(shopId);
                    }
                }
                else
                {
                    needAuth = true;
                }
            }
            else
            {
                needAuth = true;
            }
            //接口调用部分

            if (!needAuth)
            {
                // needAuth stays false only on the two branches above that assigned client, so no
                // other path reaches this call.
                res = client.ExecuteWithRetryTime(request);
            }

            //处理结果部分

            if (res != null && res.code != 0)
            {
                CommonUtil.Log.WriteLog("调用接口失败!:" + res.message);
                // Only code 4001 sends a failed call into the authorization path. Any other
                // non-zero code is logged and returned to the caller unchanged.
                if (res.code == 4001)
                {
                    needAuth = true;
                }
            }

            if (needAuth)
            {
                lock (_lockObj)
                {
                    // A shop prompted within the last timer interval is not prompted again; the
                    // request goes straight to a fresh client. The whole block, including the
                    // EditShop prompt, holds _lockObj, so other GetResponse calls wait at their
                    // first lock and timer ticks are skipped.
                    if (_shopAndShowAuthCodeDic.ContainsKey(shopId) && _shopAndShowAuthCodeDic[shopId])
                    {
                        client = DefaultGALLATORClientExtendFactory.GetXPClient(shopId, false);
                        return client.ExecuteWithRetryTime(request);
                    }
                    _isAuthing = true;
                    var shopGALLATORPresenter = ObjectGetter.GetPresenter<IShopGALLATORPresenter>();
                    bool authRes = shopGALLATORPresenter.EditShop(shop);
                    // The marker is set whether or not EditShop succeeded, so a declined prompt
                    // also suppresses further prompts until the timer clears it.
                    _shopAndShowAuthCodeDic[shopId] = true;
                    if(!_shopIdList.Contains(shopId))
                        _shopIdList.Add(shopId);
                    _isAuthing = false;
                    if (authRes)
                    {
                        client = DefaultGALLATORClientExtendFactory.GetXPClient(shopId, false);
                        return client.ExecuteWithRetryTime(request);
                    }
                    else
                    {
                        // res is null here when no API call was made yet, so the request is tried
                        // once more without prompting. If that call also yields null, null is
                        // returned.
                        if (res == null)
                        {
                            client = DefaultGALLATORClientExtendFactory.GetXPClient(shopId, false);
                            res = client.ExecuteWithRetryTime(request);
                        }
                        if (res != null && string.IsNullOrEmpty(res.message))
                            res.message = "授权失败!";
                        
                        return (T)res;
                    }
                }

            }
            else
            {
                return (T)res;
            }
        }
    }

    public partial class DefaultGALLATORClientExtend : ELVIVEL.GALLATORClient
    {
        /// <summary>
        /// 重发次数
        /// </summary>
        public int RetryNum { get; set; }
        public string uid { get; set; }
        public string appKey { get; set; }
        public string appSecret { get; set; }
        public string access_token { get; set; }

        /// <summary>
        /// RetryNum is an auto-property that starts at 0, so both constructors leave it at 1 unless
        /// it was already positive.
        /// </summary>
        public DefaultGALLATORClientExtend(string serverUrl, string appkey, string app_secret, string access_token): base(serverUrl, appkey, app_secret, access_token)
        {
            this.uid = uid;
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            if (this.RetryNum <= 0)
            {
                this.RetryNum = 1;
            }
        }
        public DefaultGALLATORClientExtend(string serverUrl, string appkey, string app_secret, string access_token, string format): base(serverUrl, appkey, app_secret, access_token)
        {
            this.uid = uid;
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            if (this.RetryNum <= 0)
            {
                this.RetryNum = 1;
            }
        }
        /// <summary>
        /// GetResponse and ResponseData use this form. It chains through the two-argument overload
        /// down to the three-argument ExecuteWithRetryTime with null and 0.
        /// </summary>
        public T ExecuteWithRetryTime<T>(ELVIVEL.Common.IMTTHHRequest<T> request)
          where T : ELVIVEL.Common.GALLATORResponse
        {
            return ExecuteWithRetryTime(request, null);
        }

        public T ExecuteWithRetryTime<T>(ELVIVEL.Common.IMTTHHRequest<T> request, string authCode)
          where T : ELVIVEL.Common.GALLATORResponse
        {
            return ExecuteWithRetryTime(request, null, 0);
        }

    }
}
