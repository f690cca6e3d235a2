/*
 * Sends order, waybill, role and logistics-company requests through a per-shop API client, and
 * recovers when a reply's message mentions access_token. Each public wrapper goes through
 * ResponseData, which makes one call and, on such a message, hands off to GetResponse. GetResponse
 * fetches the shop's stored token from an auth server over HTTP GET, saves newer credentials to
 * the shop record, and, when no usable token exists, opens the shop edit flow through a presenter
 * before retrying. The per-shop prompt flags, the shop id list and _isAuthing are read and written
 * only while _lockObj is held. A 10-second WinForms timer clears the flags so that a shop can be
 * prompted again, and static helpers upload a shop's current tokens back to the same server.
 */
using JALDATRO;
using JALDATRO.Common;
using JALDATRO.Request;
using JALDATRO.Request.IOP;
using JALDATRO.Response;
using JALDATRO.Response.IOP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.Service.ToolServer.DYXDCJDD
{
    class APIDYXDCJDDOrderService : Renrafen.ToolBox.Business.IService.ToolServer.DYXDCJDD.IAPIDYXDCJDDOrderService, IServiceBase
    {
        /// <summary>
        /// Loaded on first use by GetShopById. GetResponse relies on that call having run before it
        /// calls InsertOrUpdateShop.
        /// </summary>
        private IShopSetDao _shopSetDao = null;      
        private object _lockObj = new object();
        /// <summary>
        /// True for a shop whose authorization prompt was shown recently. While it is true,
        /// GetResponse skips the prompt and calls the API straight away with GetXPClient(shopId,
        /// true, false).
        /// </summary>
        private Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>();
        /// <summary>
        /// Every shop id that has ever been flagged. The timer walks this list because it cannot
        /// enumerate the dictionary while changing its values.
        /// </summary>
        private List<int> _shopIdList = new List<int>();
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread; it is enabled from construction and
        /// fires every 10 seconds.
        /// </summary>
        private Timer _timer = new Timer { Interval = 10000, Enabled = true };
        /// <summary>
        /// Set while the presenter's EditShop prompt runs, so the timer leaves the flags alone
        /// during that window.
        /// </summary>
        private bool _isAuthing = false;
        public APIDYXDCJDDOrderService()
        {
            _timer.Tick += timer_Tick;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // A tick that finds the lock held (an authorization prompt open) is skipped.
            if (!System.Threading.Monitor.TryEnter(_lockObj))
            {
                return;
            }
            try
            {
                // Monitor is reentrant, so a tick on the thread that already holds _lockObj still
                // gets in. _isAuthing is what keeps the flags untouched in that case.
                if (_shopAndShowAuthCodeDic != null && _shopAndShowAuthCodeDic.Count > 0 && !_isAuthing)
                {
                    for (int i = 0; i < _shopIdList.Count; i++)
                    {
                        if (_shopAndShowAuthCodeDic.ContainsKey(_shopIdList[i]))
                        {
                            // Resets only existing keys. A shop marked at second 0 can be prompted
                            // again after the next tick, within about 10 seconds.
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

        /// <summary>
        /// Each wrapper below differs only in its request and response types; the retry and token
        /// logic all lives in ResponseData.
        /// </summary>
        public IopRoleGetResponse IopRoleGet(IopRoleGetRequest request, int shopId)
        {
            return ResponseData<IopRoleGetResponse, IopRoleGetRequest>(request, shopId);
        }
        public IopOrderListResponse IopOrderList(IopOrderListRequest request, int shopId)
        {
            return ResponseData<IopOrderListResponse, IopOrderListRequest>(request, shopId);
        }
        public IopOrderInfoResponse IopOrderInfo(IopOrderInfoRequest request, int shopId)
        {
            return ResponseData<IopOrderInfoResponse, IopOrderInfoRequest>(request, shopId);
        }
        public IopWaybillGetResponse IopWaybillGet(IopWaybillGetRequest request, int shopId)
        {
            return ResponseData<IopWaybillGetResponse, IopWaybillGetRequest>(request, shopId);
        }
        public IopWaybillCancelResponse IopWaybillCancel(IopWaybillCancelRequest request, int shopId)
        {
            return ResponseData<IopWaybillCancelResponse, IopWaybillCancelRequest>(request, shopId);
        }
        public IopWaybillReturnResponse IopWaybillReturn(IopWaybillReturnRequest request, int shopId)
        {
            return ResponseData<IopWaybillReturnResponse, IopWaybillReturnRequest>(request, shopId);
        }
        public IopWaybillUpdateResponse IopWaybillUpdate(IopWaybillUpdateRequest request, int shopId)
        {
            return ResponseData<IopWaybillUpdateResponse, IopWaybillUpdateRequest>(request, shopId);
        }
        public OrderLogisticsCompanyListResponse LogCompanyList(OrderLogisticsCompanyListRequest request, int shopId)
        {
            return ResponseData<OrderLogisticsCompanyListResponse, OrderLogisticsCompanyListRequest>(request, shopId);
        }
        /// <summary>
        /// Any caller that needs _shopSetDao afterwards must have gone through here first.
        /// </summary>
        private Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// Makes one call with the shop's default client. A message that is non-empty and not
        /// "success" is logged. If it also contains "access_token", GetResponse is tried, and its
        /// result replaces the original only when it is non-null.
        /// </summary>
        private T ResponseData<T, TT>(TT request, int shopId)
            
            where T :MELLEDORResponse
            where TT : JALDATRO.Common.IDYXDRequest<T>
        {
            DefaultDYXDCJDDClientExtend client = DefaultDYXDCJDDClientExtendFactory.GetXPClient(shopId);
            T apiData = client.ExecuteWithRetryTime((JALDATRO.Common.IDYXDRequest<T>)request);
            if (apiData != null && !string.IsNullOrEmpty(apiData.message) && apiData.message != "success")
            {
                Log.WriteLog("API名称:" + request.GetApiName() + ":返回结果:" + apiData.Body);
                if (apiData.message.IndexOf("access_token") >= 0)
                {
                    T resultApiData = GetResponse<T>(request, shopId);
                    if (resultApiData != null)
                    {
                        return resultApiData;
                    }
                }
            }
            // Also covers a null reply, an empty message, or a failed retry that returned null.
            return apiData;
        }
        /// <summary>
        /// Returns null when the shop is not found. Otherwise it chooses a client from the server
        /// token, or falls back to the authorization prompt when the token is missing, malformed or
        /// rejected.
        /// </summary>
        public T GetResponse<T>(JALDATRO.Common.IDYXDRequest<T> request, int shopId) where T: MELLEDORResponse
        {
            MELLEDORResponse response = null;
            DefaultDYXDCJDDClientExtend client = null;
            Sys_shop shop = null;
            lock (_lockObj)
            {
                // Locked because GetShopById may assign the shared _shopSetDao.
                shop = GetShopById(shopId);
            }


            if (shop != null)
            {
                bool isAuth = false;

                string postData = GetServerToken(shop);
                if (!string.IsNullOrEmpty(postData))
                {
                    JObject obj = (JObject)JsonConvert.DeserializeObject(postData);

                    // The token is accepted only with a positive Id and all four credential fields
                    // present. For example, a reply of {"Id":0,...} sets isAuth and leads to the
                    // prompt.
                    if (obj != null && obj["Id"] != null && DataConvert.ToInt(obj["Id"]) > 0 &&
                        obj["Access_token"] != null && obj["Expiretime"] != null && obj["Refresh_token"] != null &&
                        obj["Remark1"] != null)
                    {
                        // When the server token matches the local Authcode, nothing is saved, and
                        // the client is built with both flags true.
                        if (shop.Authcode == obj["Access_token"].ToString())
                        {
                            //使用默认配置的旧 appKey，appSecret，authcode 发起调用
                            client = DefaultDYXDCJDDClientExtendFactory.GetXPClient(shopId, true, true);
                        }
                        else
                        {
                            //使用新配置信息发起调用
                            shop.Authcode = obj["Access_token"].ToString();
                            // The server fields map onto the shop record as Access_token→Authcode,
                            // Expiretime→R2_expires_in, Refresh_token→Appsecret and
                            // Remark1→W2_expires_in; GetParameter uses the reverse mapping.
                            shop.R2_expires_in = DataConvert.ToDateTime(obj["Expiretime"]);
                            shop.Appsecret = obj["Refresh_token"].ToString();
                            shop.W2_expires_in = DataConvert.ToDateTime(obj["Remark1"]);
                            // Persisted before building the client, so GetXPClient(shopId) picks
                            // up the new values.
                            _shopSetDao.InsertOrUpdateShop(shop);
                            //重新获取最新的appkey appsecret authcode Access_token 等信息
                            client = DefaultDYXDCJDDClientExtendFactory.GetXPClient(shopId);
                        }
                    }
                    else
                    {
                        isAuth = true;
                    }
                }
                else
                {
                    isAuth = true;
                }

                if (!isAuth)
                {
                    // Skipped when isAuth is set, so response stays null on the prompt path unless
                    // it is called again below.
                    response = (MELLEDORResponse)client.ExecuteWithRetryTime((JALDATRO.Common.IDYXDRequest<T>)request);
                }

                if (response != null && response.message != null &&
                    !string.IsNullOrEmpty(response.message) && response.message != "success")
                {
                    Log.WriteLog("调用接口失败!:" + response.message);
                    // Only an access_token complaint leads to the prompt; any other failure
                    // message is returned as it is.
                    if (response.message.IndexOf("access_token") >= 0)
                    {
                        //需要授权
                        isAuth = true;
                    }
                }
                if (isAuth)
                {
                    lock (_lockObj)
                    {
                        // A prompt shown since the last timer reset is not shown again; the
                        // request goes out once more and its result is returned directly.
                        if (_shopAndShowAuthCodeDic.ContainsKey(shopId) && _shopAndShowAuthCodeDic[shopId])
                        {
                            client = DefaultDYXDCJDDClientExtendFactory.GetXPClient(shopId, true, false);
                            return client.ExecuteWithRetryTime((JALDATRO.Common.IDYXDRequest<T>)request);
                        }
                        _isAuthing = true;
                        Renrafen.ToolBox.Business.IPresenter.Shop.IShopDYXDCJDDPresenter shopPatter = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopDYXDCJDDPresenter>();
                        // Runs while _lockObj is held, so other GetResponse calls wait here until
                        // the edit flow returns.
                        bool result = ((Renrafen.ToolBox.IPresenter.IShopPresenter)shopPatter).EditShop(shop);
                        // Marked whatever EditShop returned, so a declined prompt also stops
                        // further prompts until the timer clears the flag.
                        _shopAndShowAuthCodeDic[shopId] = true;
                        if (!_shopIdList.Contains(shopId))
                        {
                            _shopIdList.Add(shopId);
                        }
                        _isAuthing = false;
                        if (result)
                        {
                            //授权成功 重新调用 返回结果

                            client = DefaultDYXDCJDDClientExtendFactory.GetXPClient(shopId, true, false);
                            return client.ExecuteWithRetryTime((JALDATRO.Common.IDYXDRequest<T>)request);
                        }
                        else
                        {
                            // When no call was made earlier, for example because no server token
                            // came back, one call is made so there is a response to return.
                            if (response == null)
                            {
                                //还是调用
                                client = DefaultDYXDCJDDClientExtendFactory.GetXPClient(shopId, true, false);
                                response = (MELLEDORResponse)client.ExecuteWithRetryTime((JALDATRO.Common.IDYXDRequest<T>)request);
                            }
                            //generate error msg
                            if (response != null && response.errorResponse == null)
                            {
                                // Only added when the reply has no error of its own, giving
                                // callers error_code "11" with a fixed message.
                                response.errorResponse = new errorResponse();
                                response.errorResponse.error_code = "11";
                                response.errorResponse.error_msg = "签名校验失败";
                            }
                            return response as T;
                        }

                    }
                }
                else
                {
                    return response as T;
                }
            }
            return response as T;
        }

        /// <summary>
        /// Asks the auth server for the shop's stored token (Method=GetAuth, keyed by Appkey).
        /// Returns the JSON text with the marker prefix removed, the raw reply if it parses as a
        /// JSON object, or "" otherwise.
        /// </summary>
        public static string GetServerToken(Sys_shop shop)
        {
            string returnStr = string.Empty;
            string url = DYXDCJDDAppInfo.authCodeUrl + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}",
                "GetAuth",
                              shop.Appkey, "1066", DYXDCJDDAppInfo.GetSszgpassword());
            // doGet returns "" on any network or encoding error.
            returnStr = doGet(url);
            if (!string.IsNullOrEmpty(returnStr) && returnStr.StartsWith("ADDACCABB"))
            {
                // Replace removes every occurrence of the marker, not just the prefix.
                return returnStr.Trim().Replace("ADDACCABB", "");
            }
            try
            {
                // Parsed only as a check. A JSON array fails the JObject cast and yields "". An
                // empty reply parses to null without throwing and comes back as "".
                JObject obj = (JObject)JsonConvert.DeserializeObject(returnStr);
            }
            catch
            {
                return "";
            }
            return returnStr;
        }


        /// <summary>
        /// Uploads the shop's credentials (Method=SetAuth). It returns true only when the reply
        /// starts with the marker and the JSON after it holds a positive Id.
        /// </summary>
        public static bool dyxdcjddPopAuthTokenRefresh(Sys_shop shop)
        {
            bool result = false;
            if (shop != null && !string.IsNullOrEmpty(shop.Appkey))
            {
                string parameter = GetParameter(shop);
                string url = DYXDCJDDAppInfo.authCodeUrl + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}&shopAuthInfoJson={4}",
                    "SetAuth",
                                 shop.Appkey, "1066", DYXDCJDDAppInfo.GetSszgpassword(), Uri.EscapeDataString(GetParameter(shop)));

                string returnStr = doGet(url);
                // An empty doGet result fails this check, so a network error is logged as a failed
                // upload.
                if (returnStr.StartsWith("ADDACCABB"))
                {
                    JObject obj = (JObject)JsonConvert.DeserializeObject(returnStr.Trim().Replace("ADDACCABB", ""));
                    if (obj != null && obj["Id"] != null && DataConvert.ToInt(obj["Id"]) > 0)
                    {
                        result = true;
                    }
                }
                if (!result)
                {
                    Log.WriteLog("上传抖音厂家代发token信息失败!");
                }
            }
            else
            {
                Log.WriteLog("上传抖音厂家代发token信息失败!Sys_shop 对象为空 或 shop_id 字段为空!");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Property names match the keys the auth server returns, so uploads and downloads use the
        /// same field names.
        /// </summary>
        private class shopAuthInfoJson
        {
            public string mallid { get; set; }
            public string Access_token { get; set; }
            public string Refresh_token { get; set; }
            public string Expiretime { get; set; }
            /// <summary>
            /// Not set by GetParameter, so it is serialized as DateTime's default value.
            /// </summary>
            public DateTime Modifytime { get; set; }
            public string Sszgusername { get; set; }
            public int Sysid { get; set; }
            public string Remark1 { get; set; }
            public string Mallname {get; set; }
        }
        private static string GetParameter(Sys_shop shop)
        {
            shopAuthInfoJson m = new shopAuthInfoJson();
            m.mallid = shop.Appkey;
            m.Access_token = shop.Authcode;
            m.Refresh_token = shop.Appsecret;
            // Dates are sent as "yyyy-MM-dd HH:mm:ss", for example 2030-01-05 08:00:00.
            m.Expiretime = shop.R2_expires_in.ToString("yyyy-MM-dd HH:mm:ss");
            m.Sysid = 1066;
            m.Sszgusername = shop.Sszgusername;
            m.Remark1 = shop.W2_expires_in.ToString("yyyy-MM-dd HH:mm:ss");
            m.Mallname = shop.Username;
            return JsonConvert.SerializeObject(m);
        }

        /// <summary>
        /// Any exception, such as a timeout or an unknown charset, is logged and returned as "".
        /// Callers therefore treat "" as failure.
        /// </summary>
        private static string doGet(string url)
        {
            try
            {
                HttpWebRequest webReq = GetWebRequest(url, "GET");               
                webReq.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Replaces the much longer timeout set in GetWebRequest, so a GET fails after 15
                // seconds.
                webReq.Timeout = 15000;
                HttpWebResponse webReponse = (HttpWebResponse)webReq.GetResponse();
                string ctype = webReponse.CharacterSet;
                if (string.IsNullOrEmpty(ctype))
                {
                    // Used when the response header names no charset.
                    ctype = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(ctype);
                return GetResponseAsString(webReponse, encoding);
            }
            catch (Exception ee)
            {
                Log.WriteLog(ee);
                return "";
            }
        }

        private static HttpWebRequest GetWebRequest(String url, String method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";

            req.Timeout = 3000000;
            return req;
        }

        /// <summary>
        /// 把响应流转换为文本。
        /// </summary>
        /// <param name="rsp">响应流对象</param>
        /// <param name="encoding">编码方式</param>
        private static String GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            System.IO.Stream stream = null;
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
    }

    internal partial class DefaultDYXDCJDDClientExtend : MELLEDORClient
    {
        /// <summary>
        /// Number of attempts for the retrying execute calls; both constructors raise it to at
        /// least 1.
        /// </summary>
        public int RetryNum { get; set; }
        public string defaultAuthcode { get; set; }
        public string appKey { get; set; }
        public string appSecret { get; set; }
        public string access_token { get; set; }

        internal DefaultDYXDCJDDClientExtend(string serverUrl, string appKey, string appSecret, string access_token)
            : base(serverUrl, appKey, appSecret, access_token)
        {
            // Kept in this class's own properties as well as being passed to the base constructor.
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            // Guarantees at least one attempt after construction; a caller can raise the value
            // later through the setter.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultDYXDCJDDClientExtend(string serverUrl, string appKey, string appSecret, string access_token, string format)
            : base(serverUrl, appKey, appSecret, access_token, format)
        {
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.access_token = access_token;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        /// <summary>
        /// Forwards to the overload that takes an auth code, with null.
        /// </summary>
        public T ExecuteWithRetryTime<T>(JALDATRO.Common.IDYXDRequest<T> request) where T : JALDATRO.Common.MELLEDORResponse
        {
            return ExecuteWithRetryTime<T>(request, null);
        }

        public T ExecuteWithRetryTime<T>(JALDATRO.Common.IDYXDRequest<T> request, string authCode) where T : JALDATRO.Common.MELLEDORResponse
        {
            // Forwards to the three-argument overload with null and 0.
            return ExecuteWithRetryTime<T>(request, null, 0);
        }
    }
}
