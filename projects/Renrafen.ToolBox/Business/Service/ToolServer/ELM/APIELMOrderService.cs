/*
 * Runs API calls against an ELMSDK client for each shop, posts an OAuth token exchange over HTTP,
 * and asks the user to re-authorize a shop through a modal edit dialog when a call shows the
 * shop's token is unusable. The public order and shop methods pass each typed request through
 * ResponseData, which gets a client from DefaultELMClientExtendFactory by shop id. GetResponse
 * adds the authorization step: it reads the shop, checks a server token, and calls the API or
 * opens the dialog. _lockObj, _shopAndShowAuthCodeDic, _shopIdList and _isAuthing are shared
 * between GetResponse and the timer, which clears the "dialog already shown" flags every ten
 * seconds. HttpPost, BuildQuery, doGet and GetResponseAsString are the HTTP helpers beneath this.
 */
using ELMSDK.Common;
using ELMSDK.Request;
using ELMSDK.Response;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.ELM;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.Service.ToolServer.ELM
{
    /// <summary>
    /// 饿了么接口服务
    /// </summary>
    class APIELMOrderService : IAPIELMOrderServer, IServiceBase
    {

        /// <summary>
        /// Created on first use by GetShopById, which GetResponse calls under _lockObj, so it is
        /// set before the persist step in GetResponse runs.
        /// </summary>
        IShopSetDao _shopSetDao = null;

        /// <summary>
        /// 系统锁对象
        /// </summary>
        private Object _lockObj = new object();

        /// <summary>
        /// 店铺-授权(展示授权)
        /// </summary>
        private Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>();

        /// <summary>
        /// Shop ids whose flag the timer clears; GetResponse adds an id only if it is not already
        /// present, so the list holds no duplicates.
        /// </summary>
        private List<int> _shopIdList = new List<int>();


        /// <summary>
        /// A WinForms timer, enabled when it is created, so its Tick runs on the UI thread's
        /// message loop every 10 000 ms.
        /// </summary>
        Timer _timer = new Timer() { Interval = 10 * 1000, Enabled = true };

        /// <summary>
        /// 是否正在授权!
        /// </summary>
        private bool _isAuthing = false;

        /// <summary>
        /// 饿了么接口服务
        /// </summary>
        public APIELMOrderService()
        {
            // Subscribing here means each instance starts resetting the dialog flags as soon as it
            // is constructed.
            _timer.Tick += new EventHandler(timer_Tick);
        }


        /// <summary>
        /// Clears the "dialog already shown" flags so that the next authorization failure for those
        /// shops opens the dialog again.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // A tick that finds the lock held (an authorization dialog open) is skipped.
            if (!System.Threading.Monitor.TryEnter(this._lockObj))
            {
                return;
            }
            try
            {
                // Monitor is reentrant, so if the dialog's message loop runs this tick on the
                // thread that holds the lock, TryEnter succeeds; _isAuthing is then the check that
                // stops the reset during an open dialog.
                if (this._shopAndShowAuthCodeDic != null && this._shopAndShowAuthCodeDic.Count > 0 && !_isAuthing)
                {
                    // Only ids recorded in _shopIdList are visited, and only ids that also have a
                    // dictionary entry are reset, so no new keys are added here.
                    for (int i = 0; i < this._shopIdList.Count; i++)
                    {
                        if (this._shopAndShowAuthCodeDic.ContainsKey(this._shopIdList[i]))
                        {
                            this._shopAndShowAuthCodeDic[this._shopIdList[i]] = false;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this._lockObj);
            }

        }

        /// <summary>
        /// 订单状态
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="request">请求参数</param>
        /// <returns>订单数据列表</returns>
        public LpdspUpdStatusResponse LpdspUpdStatus(int shopId, LpdspUpdStatusRequest request)
        {
            // Like the other one-line API methods, this delegates to ResponseData, which logs
            // failures but does not open the authorization dialog.
            return ResponseData<LpdspUpdStatusResponse, LpdspUpdStatusRequest>(shopId, request);
        }

        /// <summary>
        /// 订单详情
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="request">请求参数</param>
        /// <returns>订单数据列表</returns>
        public OrderDetailResponse OrderDetail(int shopId, OrderDetailRequest request)
        {
            return ResponseData<OrderDetailResponse, OrderDetailRequest>(shopId, request);
        }

        /// <summary>
        /// 订单列表
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="request">请求参数</param>
        /// <returns>订单数据列表</returns>
        public OrderListResponse OrderList(int shopId, OrderListRequest request)
        {
            return ResponseData<OrderListResponse, OrderListRequest>(shopId, request);
        }


        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="request">请求参数</param>
        /// <returns>订单状态</returns>
        public OrderStatusGetResponse OrderStatusGet(int shopId, OrderStatusGetRequest request)
        {
            return ResponseData<OrderStatusGetResponse, OrderStatusGetRequest>(shopId, request);
        }

        /// <summary>
        /// 获取店铺状态
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="request">请求参数</param>
        /// <returns>店铺状态</returns>
        public ShopStatusGetResponse ShopStatusGet(int shopId, ELMSDK.Request.ShopStatusGetRequest request)
        {
            return ResponseData<ShopStatusGetResponse, ShopStatusGetRequest>(shopId, request);
        }

        /// <summary>
        /// 获取部分内步订单
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="request">请求参数</param>
        /// <returns>订单状态</returns>
        public OrderPartRefundGetResponse OrderPartRefundGet(int shopId, OrderPartRefundGetRequest request)
        {
            return ResponseData<OrderPartRefundGetResponse, OrderPartRefundGetRequest>(shopId, request);
        }


        /// <summary>
        /// The DAO is fetched lazily on first lookup and then reused for every later call.
        /// </summary>
        private ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (this._shopSetDao == null)
            {
                this._shopSetDao = ToolBox.Common.ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            return this._shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// 获取授权服务
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <returns>相应的授权信息</returns>
        public static string GetServerToken(Sys_shop shop)
        {
            return "";
        }

        /// <summary>
        /// 重饿了么那里获取Token
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="error">错误信息</param>
        /// <returns></returns>
        public static bool GetTokenMessage(ref ShopViewEntity shop, out string error)
        {
            // error stays empty on success; each failure path below sets its own message before
            // returning false.
            error = "";
            try
            {
                string result = "";
                var Authorization_code = shop.AuthCode;
                // With no authorization code there is nothing to exchange, so the method returns
                // before any HTTP request is made.
                if (string.IsNullOrEmpty(Authorization_code))
                {
                    error = "授权码为空!";
                    return false;
                }

                string requestUrl = "https://waimaiopen.meituan.com/api/v1/oauth/token";

                Dictionary<string, string> param = new Dictionary<string, string>();

                // These three values go in the form body; the signature added after them is
                // computed over them.
                param.Add("app_id", ELMInfo.AppKey);
                param.Add("grant_type", "authorization_code");
                param.Add("code", Authorization_code);

                // The signed text is the request URL, then app_id, code and grant_type in that
                // fixed order, then the app secret appended with no separator.
                string ssss = requestUrl + "?app_id=" + ELMInfo.AppKey + "&code=" + Authorization_code + "&grant_type=authorization_code" + ELMInfo.AppSecret;
                param.Add("sig", ELMInfo.createSign(ssss));


                // HttpPost makes up to three attempts and returns an empty string if none of them
                // yields a JSON object.
                result = HttpPost(requestUrl, param);

                var jobject = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);

                // Only a status of "0" counts as success; a missing status or any other value goes
                // to the error branch.
                if (jobject != null && jobject["status"] != null && jobject["status"].ToString() == "0")
                {
                    // The shop is updated in place through the ref parameter: the access token
                    // replaces AuthCode and the refresh token is stored in AppSecret.
                    shop.AuthCode = jobject["access_token"].ToString();
                    // Lifetimes are given in seconds from now; for example, an expires_in of 7200
                    // sets R2_expires_in two hours after the call.
                    shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jobject["expires_in"].ToString()));
                    shop.AppSecret = jobject["refresh_token"].ToString();
                    shop.W2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToInt(jobject["re_expires_in"].ToString()));
                    shop.HasExpiryInfo = true;
                    return true;
                }
                else
                {
                    // A non-empty message from the server is passed back to the caller; otherwise
                    // a generic failure text is used.
                    if (jobject != null && jobject["message"] != null && !string.IsNullOrEmpty(jobject["message"].ToString()))
                    {
                        error = jobject["message"].ToString();
                        return false;
                    }
                    else
                    {
                        error = "获取授权码失败!";
                        return false;
                    }
                }
            }
            catch (Exception ep)
            {
                // Any exception, such as a field missing from a successful reply, is logged and
                // turned into a false result with a generic message.
                Log.WriteLog(ep);
                error = "获取授权失败!";
                return false;
            }
        }

        /// <summary>
        /// 饿了么授权刷新
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static bool elmPopAuthTokenRefresh(Sys_shop shop)
        {
            return true;
        }

        /// <summary>
        /// Posts the parameters as a URL-encoded form and returns the first reply that parses as a
        /// JSON object, or an empty string after three failed attempts.
        /// </summary>
        public static string HttpPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = null;
            WebResponse rsp = null;
            Stream reqStream = null;
            StreamReader streamReader = null;
            // Attempt counter: attempts 1, 2 and 3 run, and the loop ends when it reaches 4 or
            // after a break on success.
            int nowCpUid = 1;
            string resultJson = string.Empty;
            while (nowCpUid <= 3)
            {
                string result = "";
                string postData = "";
                try
                {
                    req = null;
                    rsp = null;
                    reqStream = null;
                    streamReader = null;
                    result = string.Empty;
                    // The body is rebuilt on every attempt from the same parameters, so each retry
                    // sends identical data.
                    postData = BuildQuery(parameters);
                    byte[] postData_b = Encoding.UTF8.GetBytes(postData);
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postData_b.Length;
                    using (Stream writer = req.GetRequestStream())
                    {
                        writer.Write(postData_b, 0, postData_b.Length);
                    }
                    using (WebResponse response = req.GetResponse())
                    {
                        rsp = response;
                        streamReader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        result = streamReader.ReadToEnd();
                    }

                    // A reply that is valid JSON but not an object fails this cast; the exception
                    // is caught and counted as a failed attempt.
                    var jobject = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(result);

                    // Only a non-empty reply that parsed to an object ends the loop; anything else
                    // counts as a failed attempt.
                    if (!string.IsNullOrEmpty(result) && jobject != null)
                    {
                        resultJson = result;
                        break;
                    }
                    else
                    {
                        // An empty or unparsed reply waits one second before the next attempt; an
                        // exception (below) retries at once, with no wait.
                        nowCpUid += 1;
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (Exception ep)
                {
                    Log.WriteLog(ep);
                    nowCpUid += 1;
                }
                finally
                {
                    // These locals are reset at the top of each attempt, so this cleanup only
                    // touches objects from the current attempt.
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
            // This value stays empty unless an attempt succeeded, and callers are left to treat
            // that as a failure.
            return resultJson;
        }

        /// <summary>
        /// Joins the parameters in the dictionary's enumeration order; for {app_id: "a", code: "x
        /// y"} the result is "app_id=a&amp;code=x+y".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;
            // The enumerator is walked by hand; a pair is skipped when its name or value is null
            // or empty, so no "name=" pair with an empty value is written.
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数   
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // The separator goes in front of every pair except the first, so the result
                    // has no leading or trailing "&".
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(name);
                    postData.Append("=");
                    string valueStr = null;
                    try
                    {
                        // The value is encoded as UTF-8, and spaces become "+".
                        valueStr = HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        // If HttpUtility fails, Uri.EscapeDataString is used instead, which writes
                        // spaces as "%20".
                        valueStr = Uri.EscapeDataString(value);
                    }
                    postData.Append(valueStr);
                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        /// <summary>
        /// 基类的发送请求方法
        /// </summary>
        /// <param name="url">API接口URL</param>
        /// <returns>返回字符串类型的响应包</returns>
        private static string doGet(string url)
        {
            // Any failure in the request or the read is logged and turned into an empty string, so
            // callers never see an exception from this method.
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This replaces the 3 000 000 ms timeout set by GetWebRequest with 15 seconds for
                // GET calls made here.
                req.Timeout = 15000;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                Encoding encoding = Encoding.UTF8;
                // The response's declared charset is used to decode the body, and UTF-8 is used
                // when none is declared.
                if (string.IsNullOrEmpty(rsp.CharacterSet))
                {
                    encoding = Encoding.GetEncoding("UTF-8");
                }
                else
                {
                    encoding = Encoding.GetEncoding(rsp.CharacterSet);
                }
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return "";
            }
        }

        /// <summary>
        /// Builds a keep-alive request with a fixed user agent; callers set the content type and
        /// may replace the long timeout.
        /// </summary>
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
        /// Reads the whole body and then closes the reader, the stream and the response, so the
        /// caller must not use rsp after this call.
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
                if (reader != null) reader.Close();
                // The reader is closed before the stream, and the response is closed last.
                if (stream != null) stream.Close();
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// 返回数据
        /// </summary>
        private T ResponseData<T, TT>(int shopId, TT request)
        where T : ELMResponse
        where TT : IELMRequest<T>

        {
            var defClient = DefaultELMClientExtendFactory.GetXPClient(shopId);
            if (defClient == null)
            {
                // Activator.CreateInstance<T> needs a public parameterless constructor on the
                // response type, or it throws at run time.
                ELMResponse errorResult = Activator.CreateInstance<T>();
                errorResult.Code = -1;
                errorResult.Message = "调用饿了么API失败";
                errorResult.Body = "调用饿了么API失败";
                return (T)errorResult;
            }

            // Any retrying happens inside the client; this method makes one call and returns
            // whatever comes back, which may be null.
            var apiResult = defClient.ExecuteWithRetryTime<T>(request);
            // Failures are logged with the API name and the raw body; a null result is not logged
            // and is returned unchanged.
            if (apiResult != null && apiResult.Code != 0)
            {
                Log.WriteLog("API名称:" + request.GetApiName() + ":返回结果:" + apiResult.Body);
            }

            return apiResult;
        }

        /// <summary>
        /// 调用API获取结果
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T GetResponse<T>(IELMRequest<T> request, int shopId) where T : ELMResponse
        {
            // response stays null if the shop is not found or the API is not called, so the method
            // can return null.
            ELMResponse response = null;
            DefaultELMClientExtend defClient = null;
            Sys_shop shop = null;
            // The lock protects the lazy DAO setup in GetShopById from concurrent first calls.
            lock (this._lockObj)
            {
                shop = GetShopById(shopId);
            }

            if (shop != null)
            {
                var isNoShowAuth = false;
                // 计算 Authcode 是否过期
                var serverToken = GetServerToken(shop);
                // A usable server token is a JSON object with a positive Id and Access_token,
                // Expiretime and Refresh_token fields; anything else sends the flow to
                // authorization.
                if (!string.IsNullOrEmpty(serverToken))
                {
                    var jobject = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(serverToken);
                    // The Id must convert to a number greater than 0; a missing or non-positive Id
                    // is treated the same as having no token.
                    if (jobject != null && jobject["Id"] != null && DataConvert.ToInt(jobject["Id"]) > 0
                    && jobject["Access_token"] != null && jobject["Expiretime"] != null && jobject["Refresh_token"] != null)
                    {

                        // If the stored token already matches, the client is fetched with the
                        // extra true argument and the shop is not changed.
                        if (string.Equals(shop.Authcode, jobject["Access_token"].ToString()))
                        {
                            defClient = DefaultELMClientExtendFactory.GetXPClient(shopId, true);
                        }
                        else
                        {
                            // A different token is copied into the shop, with its expiry and
                            // refresh token, and saved before a client is fetched for it.
                            shop.Authcode = jobject["Access_token"].ToString();
                            shop.R2_expires_in = DataConvert.ToDateTime(jobject["Expiretime"]);
                            shop.Appsecret = jobject["Refresh_token"].ToString();
                            this._shopSetDao.InsertOrUpdateShop(shop);
                            defClient = DefaultELMClientExtendFactory.GetXPClient(shopId);
                        }
                    }
                    else
                    {
                        isNoShowAuth = true;
                    }
                }
                else
                {
                    isNoShowAuth = true;
                }

                // The API is only called here when a token was found; otherwise response stays
                // null until the authorization branch.
                if (!isNoShowAuth)
                {
                    response = defClient.ExecuteWithRetryTime<T>(request);
                }

                if (response != null)
                {
                    if (response.Code != 0)
                    {
                        Log.WriteLog("调用接口失败!:" + response.Message);
                        // Code 4001 from the API also starts the authorization step, in the same
                        // way as a missing token.
                        if (response.Code == 4001)
                        {
                            isNoShowAuth = true;
                        }
                    }
                }

                if (isNoShowAuth)
                {
                    // The lock is held for the whole modal EditShop dialog, so other callers of
                    // GetResponse block and the timer ticks are skipped until the dialog closes.
                    lock (this._lockObj)
                    {
                        // A true flag means the dialog was already shown for this shop since the
                        // last timer reset, so the call is retried without asking again.
                        if (this._shopAndShowAuthCodeDic.ContainsKey(shopId) && this._shopAndShowAuthCodeDic[shopId])
                        {
                            defClient = DefaultELMClientExtendFactory.GetXPClient(shopId, false);
                            return defClient.ExecuteWithRetryTime<T>(request);
                        }
                        else
                        {
                            // Set while the dialog is open so a tick that runs during it does not
                            // clear the flags.
                            this._isAuthing = true;
                            var editshopPresenter = ObjectGetter.GetPresenter<IShopELMPresenter>();
                            // Opens the shop edit dialog while _lockObj is held, and the result
                            // says whether authorization succeeded.
                            var isAuthSucess = editshopPresenter.EditShop(shop);
                            // Flag and list entry are written whatever the result, so another
                            // failure for this shop within the same timer period retries without a
                            // new dialog.
                            this._shopAndShowAuthCodeDic[shopId] = true;
                            if (!this._shopIdList.Contains(shopId))
                            {
                                this._shopIdList.Add(shopId);
                            }
                            this._isAuthing = false;
                            if (isAuthSucess)
                            {
                                defClient = DefaultELMClientExtendFactory.GetXPClient(shopId, false);
                                return defClient.ExecuteWithRetryTime<T>(request);
                            }
                            else
                            {
                                // When the dialog fails and no call has been made yet, the API is
                                // still called once so that the caller gets a real response.
                                if (response == null)
                                {
                                    defClient = DefaultELMClientExtendFactory.GetXPClient(shopId, false);
                                    response = defClient.ExecuteWithRetryTime<T>(request);
                                }

                                // An empty message is filled with a generic failure text so the
                                // caller always has something to show.
                                if (response != null && string.IsNullOrEmpty(response.Message))
                                {
                                    response.Message = "授权失败!";
                                }
                                return (T)response;
                            }
                        }
                    }
                }
                else
                {
                    return (T)response;
                }
            }
            // Reached only when the shop was not found, in which case the result is null.
            return (T)response;
        }
    }
}
