/*
 * Wraps the platform's order and waybill API calls for a shop so that an authorization failure
 * leads to a token refresh and, for some request types, an interactive re-authorization. Each
 * public Fds* method runs its request with a client from DefaultPDDClientExtendFactory. When the
 * error message reports cancelled or expired authorization, it hands the same request to
 * GetResponse. GetResponse fetches the shop's current token from a remote auth-code endpoint
 * through doGet, stores the token if it differs, retries, and may open the shop edit dialog
 * through IShopPDDPresenter. A 10-second timer clears per-shop "dialog shown" flags, and _lockObj
 * guards those flags, the shop list and the DAO lookup.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    using DevExpress.XtraEditors;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using OBLALIA;
    using OBLALIA.Request;
    using OBLALIA.Request.fds;
    using OBLALIA.Request.MediumSku;
    using OBLALIA.Respone.MediumSku;
    using OBLALIA.Response;
    using OBLALIA.Response.fds;
    using OBLALIA.Response.jinbao;
    using OBLALIA.Util;
    using Renrafen.CommonUtil;
    using Renrafen.CommonUtil.Pinyin;
    using Renrafen.ToolBox.Business.Forms.PDD;
    using Renrafen.ToolBox.Business.IPresenter.Shop;
    using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.DbEntity.Extend;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.IPresenter;
    using Renrafen.ToolBox.Service.Cache;
    using Renrafen.ToolBox.Tools;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.IO;
	using System.Windows.Forms;
    using Renrafen.ToolBox.DbEntity.Extend.PDD;

    /// <summary>
    /// The instance holds the flag state, so the limit of one dialog per shop between ticks applies
    /// only to calls made on the same instance.
    /// </summary>
    public class APIPDDCJDDOrderService : IAPIPDDCJDDOrderService, IServiceBase
    {
        /// <summary>
        /// Created lazily by GetShopById on first use and reused after that.
        /// </summary>
        private Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao = null;
        /// <summary>
        /// Guards _shopAndShowAuthCodeDic, _shopIdList and the DAO load; timer_Tick only tries to
        /// take it and never waits.
        /// </summary>
        private   object _lockObj = new object();
        /// <summary>
        /// Maps a shop id to whether its authorization dialog has been shown since the last tick
        /// cleared it; true makes GetResponse retry without showing the dialog again.
        /// </summary>
        private  Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>();
        /// <summary>
        /// Holds every shop id that has had the dialog shown; timer_Tick walks this list to reset
        /// flags, and ids are added but never removed.
        /// </summary>
        private  List<int> _shopIdList = new List<int>();
        private bool _isInitialed = false;
        /// <summary>
        /// Enabled at construction, so the 10,000 ms (10 s) reset cycle runs for the life of the
        /// instance; as a Windows Forms timer its Tick is raised through the UI message loop.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer() { Interval = 10000, Enabled = true };
        /// <summary>
        /// Set only around the EditShop call in GetResponse; while it is true, timer_Tick leaves
        /// the flags alone.
        /// </summary>
        private bool _isAuthing = false;

        public APIPDDCJDDOrderService()
        {
            _timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Returns the shop row through the DAO, creating the DAO on first use; GetResponse takes
        /// _lockObj around this call.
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
        /// Re-arms the authorization dialog for every shop that has been prompted, so a later
        /// failure can prompt again.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // A tick that finds the lock held (an authorization dialog open) is skipped.
            if (!System.Threading.Monitor.TryEnter(_lockObj))
            {
                return;
            }
            try
            {
                // Resets happen only when some flag exists and no dialog is in progress. Example:
                // shop 7's dialog is shown and its flag becomes true, so a second failure for shop
                // 7 before the next tick retries silently; once the tick sets the flag to false,
                // the next failure shows the dialog again.
                if (_shopAndShowAuthCodeDic != null && _shopAndShowAuthCodeDic.Count > 0 && _isAuthing == false)
                {
                    for (int i = 0; i < _shopIdList.Count; i++)
                    {
                        if (_shopAndShowAuthCodeDic.ContainsKey(_shopIdList[i]))
                        {
                            // Flags are set to false rather than removed, so ContainsKey still
                            // finds the shop and GetResponse reads false.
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
        /// Runs the request through the retrying client and logs the API name with any error
        /// message. Only when the message reports cancelled or expired authorization does it fall
        /// back to GetResponse. It returns that result, or the original response when GetResponse
        /// yields null.
        /// </summary>
        public FdsOrderGetResponse FdsOrderGet(FdsOrderGetRequest request, int shopId)
        {
            // The third factory argument is false here; GetResponse passes true only when the
            // fetched token matches the stored one.
            DefaultPDDClientExtend clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
            FdsOrderGetResponse response = clientExtend.ExecuteWithRetryTime<FdsOrderGetResponse>(request);
            if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
            {
                Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + "111:" + response.errorResponse.error_msg);
                if (response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    FdsOrderGetResponse bol = GetResponse<FdsOrderGetResponse>(request, shopId);
                    if (bol != null)
                    {
                        return bol;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Same call, log and fallback pattern as FdsOrderGet, for the order list request.
        /// </summary>
        public FdsOrderListGetResponse FdsOrderListGet(FdsOrderListGetRequest request, int shopId)
        {
            DefaultPDDClientExtend clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
            FdsOrderListGetResponse response = clientExtend.ExecuteWithRetryTime<FdsOrderListGetResponse>(request);
            if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
            {
                Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + "111:" + response.errorResponse.error_msg);
                if (response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    FdsOrderListGetResponse bol = GetResponse<FdsOrderListGetResponse>(request, shopId);
                    if (bol != null)
                    {
                        return bol;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Same call, log and fallback pattern as FdsOrderGet, for the role request.
        /// </summary>
        public FdsRoleGetResponse FdsRoleGet(FdsRoleGetRequest request, int shopId)
        {
            DefaultPDDClientExtend clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
            FdsRoleGetResponse response = clientExtend.ExecuteWithRetryTime<FdsRoleGetResponse>(request);
            if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
            {
                Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + "111:" + response.errorResponse.error_msg);
                if (response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    FdsRoleGetResponse bol = GetResponse<FdsRoleGetResponse>(request, shopId);
                    if (bol != null)
                    {
                        return bol;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Same call, log and fallback pattern as FdsOrderGet, for waybill cancellation.
        /// </summary>
        public FdsWaybillCancelResponse FdsWaybillCancel(FdsWaybillCancelRequest request, int shopId)
        {
            DefaultPDDClientExtend clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
            FdsWaybillCancelResponse response = clientExtend.ExecuteWithRetryTime<FdsWaybillCancelResponse>(request);
            if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
            {
                Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + "111:" + response.errorResponse.error_msg);
                if (response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    FdsWaybillCancelResponse bol = GetResponse<FdsWaybillCancelResponse>(request, shopId);
                    if (bol != null)
                    {
                        return bol;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Same call, log and fallback pattern as FdsOrderGet, for waybill retrieval.
        /// </summary>
        public FdsWaybillGetResponse FdsWaybillGet(FdsWaybillGetRequest request, int shopId)
        {
            DefaultPDDClientExtend clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
            FdsWaybillGetResponse response = clientExtend.ExecuteWithRetryTime<FdsWaybillGetResponse>(request);
            if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
            {
                Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + "111:" + response.errorResponse.error_msg);
                if (response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    FdsWaybillGetResponse bol = GetResponse<FdsWaybillGetResponse>(request, shopId);
                    if (bol != null)
                    {
                        return bol;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Same call, log and fallback pattern as FdsOrderGet, for waybill return.
        /// </summary>
        public FdsWaybillReturnResponse FdsWaybillReturn(FdsWaybillReturnRequest request, int shopId)
        {
            DefaultPDDClientExtend clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
            FdsWaybillReturnResponse response = clientExtend.ExecuteWithRetryTime<FdsWaybillReturnResponse>(request);
            if (response != null && response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
            {
                Renrafen.CommonUtil.Log.WriteLog(request.GetApiName() + "111:" + response.errorResponse.error_msg);
                if (response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    FdsWaybillReturnResponse bol = GetResponse<FdsWaybillReturnResponse>(request, shopId);
                    if (bol != null)
                    {
                        return bol;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Returns the response body as text, or an empty string after logging any exception:
        /// network failure, an HTTP error status thrown by GetResponse, or an unknown charset name.
        /// The empty string makes GetResponse treat the shop as needing authorization.
        /// </summary>
        private string doGet(string url)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Replaces the 3,000,000 ms set by GetWebRequest, so this fetch waits at most 15
                // seconds.
                req.Timeout = 15000;      //不设的话，默认100秒超时
                HttpWebResponse hr = (HttpWebResponse)req.GetResponse();
                string encoding = hr.CharacterSet;
                // Falls back to UTF-8 when the response declares no charset.
                if (string.IsNullOrEmpty(encoding))
                    encoding = "UTF-8";
                Encoding reqEncoding = Encoding.GetEncoding(encoding);

                return GetResponseAsString(hr, reqEncoding);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return "";
            }
        }

        /// <summary>
        /// Builds a keep-alive request with the given method; its timeout of 3000 * 1000 ms is 50
        /// minutes unless the caller replaces it, as doGet does.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000 * 1000;
            return req;
        }

        /// <summary>
        /// Reads the whole body with the given encoding; the finally block closes the reader, the
        /// stream and the response even when reading throws.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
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
                if (reader != null) { reader.Close(); reader.Dispose(); }
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// Refreshes the shop's token from the remote endpoint and retries the request. For order
        /// get, order list, increment list and send-goods requests, it may ask the user to
        /// re-authorize. Returns null when the shop is not found, or when no call was made and the
        /// request is not one of those four types.
        /// </summary>
        public T GetResponse<T>(IPDDRequest<T> request, int shopId) where T : PDDResponse
        {
            PDDResponse tmp = null;
            DefaultPDDClientExtend clientExtend = null;
            Sys_shop shop =null;
            // Locked because the DAO field is created lazily inside GetShopById.
            lock (_lockObj)
            {
                shop = GetShopById(shopId);
            }
            if (shop != null)
            {
                bool needAuth = false;
                // The query carries the cached password and the shop's Username as PddID; a failed
                // fetch yields an empty string, which fails the prefix check below.
                string url = PddAppInfo.AuthCodeUrl + "?renrafenPassword=" + Renrafen.ToolBox.Service.Cache.CommWebRequestInfo.GetSszgpassword() + "&method=SSGet&PddID=" + shop.Username;
                string resultStr = doGet(url);
                // Only a body that begins with the marker prefix is read as a token payload; after
                // trimming, every occurrence of the marker is removed before JSON parsing.
                if (resultStr.StartsWith("ADDACCABB"))
                {
                    resultStr = resultStr.Trim().Replace("ADDACCABB", "");
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(resultStr);
                    if (jobj != null)
                    {
                        // All three keys must be present; if any is missing, the shop is marked as
                        // needing authorization.
                        if (jobj["Access_token"] != null && jobj["ExpireTime"] != null && jobj["Refresh_token"] != null)
                        {
                            // The Access_token arrives encrypted and is compared, once decrypted,
                            // with the stored Appkey. If they differ, the new token, the refresh
                            // token and the expiry are saved to the shop row before a client is
                            // requested.
                            if (shop.Appkey == RijndaelCrypt.DecryptTo(DataConvert.ToString(jobj["Access_token"])))
                            {
                                clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, true);
                            }
                            else
                            {
                                shop.Appkey = RijndaelCrypt.DecryptTo(DataConvert.ToString(jobj["Access_token"]));
                                shop.Appsecret = DataConvert.ToString(jobj["Refresh_token"]);
                                shop.R2_expires_in = DataConvert.ToDateTime(DataConvert.ToString(jobj["ExpireTime"]));
                                // Uses _shopSetDao directly; it is non-null here because
                                // GetShopById created it above.
                                _shopSetDao.InsertOrUpdateShop(shop);
                                clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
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
                }
                else
                {
                    needAuth = true;
                }

                // Every path that leaves needAuth false also assigns clientExtend, so this call
                // has a client.
                if (!needAuth)
                {
                    tmp = clientExtend.ExecuteWithRetryTime<T>(request);
                }

                // An auth error from this call also leads to the dialog path below; other errors
                // are only logged and returned.
                if (tmp != null && tmp.errorResponse != null && !string.IsNullOrEmpty(tmp.errorResponse.error_msg))
                {
                    Renrafen.CommonUtil.Log.WriteLog(tmp.errorResponse.error_msg);
                    if (tmp.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || tmp.errorResponse.error_msg.IndexOf("已过期") >= 0)
                    {
                        needAuth = true;
                    }
                }

                if (needAuth)
                {
                    // Only these four request types can open the dialog; any other type returns
                    // tmp as is, which is null when the token fetch failed.
                    if (!(request is OrderGetRequest) && !(request is OrderListGetRequest) && !(request is OrderNumberListIncrementGetRequest) && !(request is SendGoodRequest))
                    {
                        needAuth = false;
                    }
                }

                if (needAuth)
                {
                    lock (_lockObj)
                    {
                        // If the dialog was already shown for this shop since the last tick, the
                        // request is retried with a fresh client and that result is returned
                        // without prompting.
                        if (_shopAndShowAuthCodeDic.ContainsKey(shopId) && _shopAndShowAuthCodeDic[shopId])
                        {
                            clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
                            return clientExtend.ExecuteWithRetryTime<T>(request);
                        }
                        // The flag keeps timer_Tick from clearing the shown flags while the dialog
                        // is open. Because the tick handler tries the same lock, in practice it
                        // skips its ticks until this block exits.
                        _isAuthing = true;
                        IShopPDDPresenter presenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();
                        bool editResult = presenter.EditShop(shop);
                        // The flag is set whatever EditShop returned, so a failed or cancelled
                        // dialog still suppresses further prompts for this shop until the next
                        // tick.
                        _shopAndShowAuthCodeDic[shopId] = true;
                        if (!_shopIdList.Contains(shopId))
                        {
                            _shopIdList.Add(shopId);
                        }
                        _isAuthing = false;
                        // On success the request is retried with a newly obtained client and that
                        // result is returned, errors included.
                        if (editResult)
                        {
                            clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
                            return clientExtend.ExecuteWithRetryTime<T>(request);
                        }
                        // If no call was made earlier because the token fetch failed, one is made
                        // now so that a response object exists to carry the error.
                        if (tmp == null)
                        {
                            clientExtend = DefaultPDDClientExtendFactory.GetPDDClient(shopId, true, false);
                            tmp = clientExtend.ExecuteWithRetryTime<T>(request);
                        }
                        if (tmp == null)
                        {
                            return null;
                        }
                        // Any earlier error is replaced by code 001 and a message saying
                        // authorization was cancelled or failed, so callers see this instead of
                        // the platform's message.
                        tmp.errorResponse = new errorResponse();
                        tmp.errorResponse.error_code = "001";
                        tmp.errorResponse.error_msg = "授权取消或失败！";
                        return (T)tmp;
                    }
                }
                return (T)tmp;
            }
            // Reached only when the shop id has no row, so tmp is still null.
            return (T)tmp;
        }
    }
}
