/*
 * Calls the shop's order, goods and logistics API through a per-shop client and recovers once from
 * a rejected access token. Each public call method gets a client from DefaultMTClientExtendFactory
 * and runs the request. If the response message contains the expired-or-wrong access_token text,
 * the method hands the same request to GetResponse. GetResponse loads the shop and sends its
 * stored refresh token (the shop's Remark) to the OAuth refresh endpoint with a plain GET. It then
 * either passes the shop to the presenter's EditShop or gives the new tokens to the shop service,
 * and runs the request again. One lock object per instance serializes the shop lookup and the
 * EditShop branch, and the DAO and shop service are created lazily on first use.
 */
using RALVENIX;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.MT;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using System;
using System.Text;
using System.Web;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MT
{
    internal class APIMTOrderService : IAPIMTOrderService, Common.IServiceBase
    {
  
        /// <summary>
        /// Creates the shop DAO on the first call and reuses it afterwards; within this class it is
        /// called only inside the lock in GetResponse, so concurrent callers do not race on the
        /// lazy creation.
        /// </summary>
        private Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Refreshes the shop's token and runs the request again with a freshly built client. It
        /// returns null when the shop is not found, or when the refresh gave neither a failure
        /// message nor a token; the calling methods then keep their first response.
        /// </summary>
        public T GetResponse<T>(RALVENIX.Api.Request.IMTRequest<T> request, int shopId) where T :RALVENIX.Api.Response.MTResponse
        {
            RALVENIX.Api.Response.MTResponse response = null;
            DefaultMTClientExtend mtClient = null;
            Sys_shop shop = null;
            // The lock covers only the shop lookup and its lazy DAO creation; the network refresh
            // below runs outside it, so several threads may refresh at once.
            lock (_lockObj)
            {
                shop = GetShopById(shopId);
            }
            if (shop != null)
            {
                string token = string.Empty;
                string refresh_token = string.Empty;
                bool needOrder = false;
                string errMsg = string.Empty;
                DateTime expiresTime = DateTime.MinValue;
                // Any failure inside the refresh (network error, empty body, bad JSON) leaves
                // needOrder false and token empty; the stored tokens are then kept and null is
                // returned.
                RefreshAcessToken(shop.Remark, out needOrder, out token, out errMsg, out expiresTime, out refresh_token);
                // needOrder is set only when the refresh endpoint answered with a message other
                // than SUCCESS, meaning the refresh token itself was refused.
                if (needOrder)
                {
                    lock (_lockObj)
                    {
                        // EditShop receives the shop exactly as it was loaded before the refresh;
                        // its boolean result decides whether the request is simply rerun or rerun
                        // and marked as failed.
                        IShopMTPresenter shopTaoBaoPre = Common.ObjectGetter.GetPresenter<IShopMTPresenter>();
                        bool succ = shopTaoBaoPre.EditShop(shop);
                        if (succ)
                        {
                            // The client is built after EditShop, so the factory reloads the shop
                            // and takes its session from the record as it stands after that call.
                            mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
                            return mtClient.ExecuteWithRetryTime(request);
                        }
                        else
                        {
                            if (response == null)
                            {
                                mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
                                // The request is still executed so the caller gets a typed
                                // response object; its Message is then replaced with text saying
                                // authorization was cancelled or failed, hiding the API's own
                                // message.
                                response = (RALVENIX.Api.Response.MTResponse)mtClient.ExecuteWithRetryTime(request);
                            }
                            if (response != null)
                            {
                                response.Message = "授权取消或失败！";
                            }
                            return ((T)response);
                        }
                    }

                }
                else if (!string.IsNullOrEmpty(token))
                {
                    // Created lazily on first use and, unlike the DAO, outside the lock.
                    if (_shopMTService == null)
                    {
                        _shopMTService = Common.ObjectGetter.GetService<IShopMTService>();

                    }

                    // Passes the new refresh token, the new access token and the shop Id to the
                    // shop service; the client is built only afterwards so the rerun uses whatever
                    // session the factory reads after that call.
                    _shopMTService.RefrshToken(refresh_token, token, shop.Id);
                    mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
                    return mtClient.ExecuteWithRetryTime(request);
                }
            }
            // Reached when the shop is missing, or when the refresh ended without a token and
            // without a refusal message; response is still null here.
            return ((T)response);

        }

        /// <summary>
        /// GET请求url
        /// </summary>
        private string doGet(string url)
        {
            // Any exception is logged and turned into an empty string, which RefreshAcessToken
            // treats as no result. This covers connection failures, timeouts, error HTTP statuses
            // raised as WebException, and unknown charset names.
            try
            {
                System.Net.HttpWebRequest request;
                request = this.GetWebRequest(url, "GET");
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the 3,000,000 ms (50 minute) value set by
                // GetWebRequest.
                request.Timeout = 15000;
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                string charset = response.CharacterSet;
                // When the response names no charset, the body is decoded as UTF-8.
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);

                return GetResponseAsString(response, encoding);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                return "";
            }
        }

        /// <summary>
        /// Builds a keep-alive request with the given method; callers may override the timeout, as
        /// doGet does.
        /// </summary>
        private System.Net.HttpWebRequest GetWebRequest(string url, string method)
        {
            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
            return req;
        }
        /// <summary>
        /// 读取返回结果
        /// </summary>
        private string GetResponseAsString(System.Net.HttpWebResponse rsp, Encoding encoding)
        {
            // Reader, stream and response are all closed in finally, so the connection is released
            // even if reading throws; the exception itself still propagates to doGet's catch.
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

        /// <summary>
        /// Exchanges refreshToken for new tokens. Every out value is reset first, so an early
        /// return or a caught exception leaves them empty, false or DateTime.MinValue.
        /// </summary>
        private void RefreshAcessToken(string refreshToken, out bool needOrder, out string token, out string errMsg, out DateTime expires_in, out string refresh_token)
        {
            needOrder = false;
            token = string.Empty;
            errMsg = string.Empty;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            // The refresh token, client credentials and grant_type are appended to this endpoint
            // as query values, each URL-encoded in UTF-8.
            string apiUrl = "https://mms.mengtuiapp.com/api/open/oauth/refresh_token";

            // 公共入参
            apiUrl = UrlUtil.AddParmToUrl(apiUrl, "refresh_token", HttpUtility.UrlEncode(refreshToken, Encoding.UTF8));
            apiUrl = UrlUtil.AddParmToUrl(apiUrl, "client_id", HttpUtility.UrlEncode("YOUR_CLIENT_ID", Encoding.UTF8));
            apiUrl = UrlUtil.AddParmToUrl(apiUrl, "client_secret", HttpUtility.UrlEncode("YOUR_CLIENT_SECRET", Encoding.UTF8));
            apiUrl = UrlUtil.AddParmToUrl(apiUrl, "grant_type", HttpUtility.UrlEncode("refresh_token", Encoding.UTF8));

            try
            {
                string resultContent = string.Empty;
                //发起调用并返回resultContent作为调用结果
                resultContent = doGet(apiUrl);
                if (!string.IsNullOrEmpty(resultContent))
                {
                    // The cast assumes the body is a JSON object; a JSON array or scalar fails the
                    // cast and ends in the catch below.
                    JObject m_jsonObj = (JObject)JsonConvert.DeserializeObject(resultContent);
                    JValue valueOfMsg = (JValue)m_jsonObj["message"];
                    // A missing message field is not treated as a failure, and parsing goes on to
                    // payload. Any message other than exactly SUCCESS sets needOrder and returns
                    // with the token outputs still empty.
                    if (valueOfMsg != null)
                    {
                        if (DataConvert.ToString(valueOfMsg.Value) != "SUCCESS")
                        {
                            needOrder = true;
                            return;
                        }
                    }
                    // If payload is absent, indexing into it throws; the exception is logged and
                    // token stays empty.
                    JValue valueOfAccessToken = (JValue)m_jsonObj["payload"]["access_token"];
                    if (valueOfAccessToken != null)
                    {
                        token = DataConvert.ToString(valueOfAccessToken.Value);
                    }

                    JValue valueOfExpiredTime = (JValue)m_jsonObj["payload"]["expires_in"];
                    if (valueOfExpiredTime != null)
                    {
                        // expires_in is a number of seconds from now; for example, 7200 gives
                        // DateTime.Now plus two hours.
                        expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(valueOfExpiredTime.Value));
                    }

                    JValue value_refresh_token = (JValue)m_jsonObj["payload"]["refresh_token"];
                    if (value_refresh_token != null)
                    {
                        refresh_token = DataConvert.ToString(value_refresh_token.Value);
                    }

                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
            }

        }

        /// <summary>
        /// Runs the request with the shop's stored session. On a token-rejected message it retries
        /// once through GetResponse and returns that result, unless it is null, in which case the
        /// first response is returned. The call methods below repeat this pattern with their own
        /// request and response types.
        /// </summary>
        public RALVENIX.response.GetIncrementOrderListResponse GetIncrementOrderList(RALVENIX.request.GetIncrementOrderListRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                // This is a substring search on Message, so the expired-or-wrong access_token text
                // matches anywhere in it; Message has to be non-null for this call.
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same run, check and retry-once pattern, for order detail requests.
        /// </summary>
        public RALVENIX.response.GetOrderDetailResponse GetOrderDetail(RALVENIX.request.GetOrderDetailRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern for order list requests.
        /// </summary>
        public RALVENIX.response.GetOrderListResponse GetOrderList(RALVENIX.request.GetOrderListRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern for undelivered order requests.
        /// </summary>
        public RALVENIX.response.GetUnDeliverOrderResponse GetUnDeliverOrder(RALVENIX.request.GetUnDeliverOrderRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern for the logistics company list.
        /// </summary>
        public RALVENIX.response.LogisticsCompaniesGetResponse LogisticsCompaniesGet(RALVENIX.request.LogisticsCompaniesGetRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern, so a shipment refused for its token is sent a second time after the
        /// refresh.
        /// </summary>
        public RALVENIX.response.OrderShipResponse OrderShip(RALVENIX.request.OrderShipRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern for order status queries.
        /// </summary>
        public RALVENIX.response.OrderStatusGetResponse OrderStatusGet(RALVENIX.request.OrderStatusGetRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern for goods list requests.
        /// </summary>
        public RALVENIX.response.GetGoodsListResponse GetGoodsList(RALVENIX.request.GetGoodsListRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Same pattern for goods information requests.
        /// </summary>
        public RALVENIX.response.GoodsInformationGetResponse GoodsInformationGet(RALVENIX.request.GoodsInformationGetRequest request, int shopId)
        {
            DefaultMTClientExtend mtClient = DefaultMTClientExtendFactory.GetMTClient(shopId);
            var resp = mtClient.ExecuteWithRetryTime(request);
            //token问题不具备正常请求就重新请求
            if (resp != null)
            {
                if (resp.Message.IndexOf("access_token过期或者有误") >= 0)
                {
                    var rs = GetResponse(request, shopId);
                    if (rs != null)
                    {
                        return rs;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Per-instance lock shared by the shop lookup and the EditShop branch of GetResponse.
        /// </summary>
        object _lockObj = new object();
        /// <summary>
        /// Both dependencies start null and are fetched from Common.ObjectGetter on first use.
        /// </summary>
        IShopSetDao _shopSetDao = null;
        IShopMTService _shopMTService = null;
    }
}
