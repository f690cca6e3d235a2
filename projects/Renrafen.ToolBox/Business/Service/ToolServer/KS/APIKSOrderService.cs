/*
 * Wraps the order, service-market, security-log and order-cipher calls of the KSSDK client so that
 * each one runs for a given shop id, and recovers from expired tokens. Most public wrappers go
 * through ResponseData, which runs the request once and, when refresh is allowed and the body
 * carries the token-expired marker, falls back to GetResponse. GetResponse reloads the shop,
 * fetches the shared token from the auth server with GetServerToken, saves any newer token and, as
 * a last resort, opens the shop editor through the presenter. The static helpers exchange an
 * authorization code for tokens, check the merchant against the shop, and upload the token JSON
 * back to the auth server. The lock, the per-shop "editor shown" flags and a 10-second UI timer
 * keep the editor from reopening for the same shop on every failing call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Business.IService.ToolServer.KS;
using KSSDK.Response;
using KSSDK.Request;
using KSSDK.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Renrafen.MDTool;

namespace Renrafen.ToolBox.Business.Service.ToolServer.KS
{
    /// <summary>
    /// Instance state is shared by every call and is guarded by _lockObj; the static members keep
    /// no state of their own.
    /// </summary>
    class APIKSOrderService : Renrafen.ToolBox.Business.IService.ToolServer.KS.IAPIKSOrderServer, IServiceBase
    {
        /// <summary>
        /// Created on first use by GetShopById; GetResponse later writes through it, which relies
        /// on GetShopById having run first.
        /// </summary>
        private IShopSetDao _shopSetDao = null;
        private object _lockObj = new object();
        /// <summary>
        /// Shop id to "editor already shown" flag; while a shop's flag is true, GetResponse skips
        /// the editor and just retries with a fresh client.
        /// </summary>
        private Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>();
        /// <summary>
        /// Shop ids that have ever had their flag set, so the timer knows which flags to clear.
        /// </summary>
        private List<int> _shopIdList = new List<int>();
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI message loop every 10 seconds,
        /// starting as soon as the service is built.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer() { Interval = 10 * 1000, Enabled = true };
        /// <summary>
        /// True only while the presenter's EditShop call is in progress; the timer leaves the flags
        /// alone while it is set.
        /// </summary>
        private bool _isAuthing = false;

        public APIKSOrderService()
        {
            // Without this handler the flags would never be cleared, and a shop that failed once
            // would never see the editor again.
            _timer.Tick += _timer_Tick;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // A tick that finds the lock held (an authorization dialog open) is skipped.
            if (!System.Threading.Monitor.TryEnter(_lockObj))
            {
                return;
            }
            try
            {
                // Monitor is reentrant, so a tick raised on the thread that already holds the lock
                // still gets in; the _isAuthing check is what stops the reset in that case.
                if (_shopAndShowAuthCodeDic != null && _shopAndShowAuthCodeDic.Count > 0 && !_isAuthing)
                {
                    for (int i = 0; i < _shopIdList.Count; i++)
                    {
                        if (_shopAndShowAuthCodeDic.ContainsKey(_shopIdList[i]))
                        {
                            // Clearing the flag lets the next token-expired failure for this shop
                            // open the editor again, so it can reappear at most about once per 10
                            // seconds per shop.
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
        /// The order, CPS and service-market wrappers use the two-argument ResponseData, so a
        /// token-expired reply escalates to the full refresh in GetResponse.
        /// </summary>
        public OpenSellerOrderCloseResponse OpenSellerOrderClose(OpenSellerOrderCloseRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderCloseResponse, OpenSellerOrderCloseRequest>(request, shopid);
        }



        public OpenSellerOrderCpsDetailResponse OpenSellerOrderCpsDetail(OpenSellerOrderCpsDetailRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderCpsDetailResponse, OpenSellerOrderCpsDetailRequest>(request, shopid);
        }



        public OpenSellerOrderCpsListResponse OpenSellerOrderCpsList(OpenSellerOrderCpsListRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderCpsListResponse, OpenSellerOrderCpsListRequest>(request, shopid);
        }



        public OpenSellerOrderDetailResponse OpenSellerOrderDetail(OpenSellerOrderDetailRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderDetailResponse, OpenSellerOrderDetailRequest>(request, shopid);
        }



        public OpenSellerOrderGoodsDeliverResponse OpenSellerOrderGoodsDeliver(OpenSellerOrderGoodsDeliverRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderGoodsDeliverResponse, OpenSellerOrderGoodsDeliverRequest>(request, shopid);
        }



        public OpenSellerOrderLogisticsUpdateResponse OpenSellerOrderLogisticsUpdate(OpenSellerOrderLogisticsUpdateRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderLogisticsUpdateResponse, OpenSellerOrderLogisticsUpdateRequest>(request, shopid);
        }



        public OpenSellerOrderPcursorListResponse OpenSellerOrderPcursorList(OpenSellerOrderPcursorListRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderPcursorListResponse, OpenSellerOrderPcursorListRequest>(request, shopid);
        }



        public OpenSellerOrderRefundDetailResponse OpenSellerOrderRefundDetail(OpenSellerOrderRefundDetailRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderRefundDetailResponse, OpenSellerOrderRefundDetailRequest>(request, shopid);
        }



        public OpenSellerOrderSkuUpdateResponse OpenSellerOrderSkuUpdate(OpenSellerOrderSkuUpdateRequest request, int shopid)
        {
            return ResponseData<OpenSellerOrderSkuUpdateResponse, OpenSellerOrderSkuUpdateRequest>(request, shopid);
        }



        public OpenServiceMarketBuyerServiceInfoResponse OpenServiceMarketBuyerServiceInfo(OpenServiceMarketBuyerServiceInfoRequest request, int shopid)
        {
            return ResponseData<OpenServiceMarketBuyerServiceInfoResponse, OpenServiceMarketBuyerServiceInfoRequest>(request, shopid);
        }



        public OpenServiceMarketOrderDetailResponse OpenServiceMarketOrderDetail(OpenServiceMarketOrderDetailRequest request, int shopid)
        {
            return ResponseData<OpenServiceMarketOrderDetailResponse, OpenServiceMarketOrderDetailRequest>(request, shopid);
        }



        public OpenServiceMarketOrderListResponse OpenServiceMarketOrderList(OpenServiceMarketOrderListRequest request, int shopid)
        {
            return ResponseData<OpenServiceMarketOrderListResponse, OpenServiceMarketOrderListRequest>(request, shopid);
        }



        /// <summary>
        /// The security-log, order-cursor, order-detail and cipher-batch wrappers pass false, so a
        /// token-expired reply is logged and returned as is, with no refresh or editor.
        /// </summary>
        public OpenSecurityLogLoginResponse OpenSecurityLogLogin(OpenSecurityLogLoginRequest request, int shopid)
        {
            return ResponseData<OpenSecurityLogLoginResponse, OpenSecurityLogLoginRequest>(request, shopid, false);
        }

 

        public OpenSecurityLogOpenResponse OpenSecurityLogOpen(OpenSecurityLogOpenRequest request, int shopid)
        {
            return ResponseData<OpenSecurityLogOpenResponse, OpenSecurityLogOpenRequest>(request, shopid, false);
        }

  

        public OpenSecurityLogOrderResponse OpenSecurityLogOrder(OpenSecurityLogOrderRequest request, int shopid)
        {
            return ResponseData<OpenSecurityLogOrderResponse, OpenSecurityLogOrderRequest>(request, shopid, false);
        }
    


        public OpenSecurityLogSqlResponse OpenSecurityLogSql(OpenSecurityLogSqlRequest request, int shopid)
        {
            return ResponseData<OpenSecurityLogSqlResponse, OpenSecurityLogSqlRequest>(request, shopid, false);
        }







        public OpenOrderCursorListResponse OpenOrderCursorList(OpenOrderCursorListRequest request, int shopid)
        {
            return ResponseData<OpenOrderCursorListResponse, OpenOrderCursorListRequest>(request, shopid, false);
        }





        public OpenOrderDetailResponse OpenOrderDetail(OpenOrderDetailRequest request, int shopid)
        {
            return ResponseData<OpenOrderDetailResponse, OpenOrderDetailRequest>(request, shopid, false);
        }










        public OpenOrderDecryptBatchResponse OpenOrderDecryptBatch(OpenOrderDecryptBatchRequest request, int shopid)
        {
            return ResponseData<OpenOrderDecryptBatchResponse, OpenOrderDecryptBatchRequest>(request, shopid, false);
        }



        public OpenOrderEncryptBatchResponse OpenOrderEncryptBatch(OpenOrderEncryptBatchRequest request, int shopid)
        {
            return ResponseData<OpenOrderEncryptBatchResponse, OpenOrderEncryptBatchRequest>(request, shopid, false);
        }



        public OpenOrderDesensitiseBatchResponse OpenOrderDesensitiseBatch(OpenOrderDesensitiseBatchRequest request, int shopid)
        {
            return ResponseData<OpenOrderDesensitiseBatchResponse, OpenOrderDesensitiseBatchRequest>(request, shopid, false);
        }



        public OpenOrderSearchIndexBatchResponse OpenOrderSearchIndexBatch(OpenOrderSearchIndexBatchRequest request, int shopid)
        {
            return ResponseData<OpenOrderSearchIndexBatchResponse, OpenOrderSearchIndexBatchRequest>(request, shopid, false);
        }

        /// <summary>
        /// Lazily fetches the DAO from ObjectGetter, then reads the shop record; GetResponse calls
        /// this under _lockObj.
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
        /// Full token-recovery path: load shop, fetch the server token, run the request, and on a
        /// missing token or token-expired reply go through the editor. Returns null when the shop
        /// is not found.
        /// </summary>
        public T GetResponse<T>(IKSRequest<T> request, int shopId) where T : KSResponse
        {
            KSResponse responseData = null;
            DefaultKSClientExtend client = null;

            Sys_shop shop = null;
            // Held only for the read, so the network calls below run without blocking other shops.
            lock (_lockObj)
            {
                shop = GetShopById(shopId);
            }

            if (shop != null)
            {
                bool IsRefeshToken = false;
                string serviceTokenJosn = "";
                // An empty string here (no token on the server, or a failed call) sends the call
                // straight to the refresh branch without running the request.
                serviceTokenJosn = GetServerToken(shop);
                if (!string.IsNullOrEmpty(serviceTokenJosn))
                {
                    JObject obj = (JObject)JsonConvert.DeserializeObject(serviceTokenJosn);
                    // All four keys must be present and Id must be above zero; any other JSON
                    // counts as "no token" and forces the refresh branch.
                    if (obj != null && obj["Id"] != null && DataConvert.ToInt(obj["Id"]) > 0 && obj["Access_token"] != null && obj["Expiretime"] != null && obj["Refresh_token"] != null)
                    {
                        // Same token as stored locally, so nothing is saved and the factory is
                        // asked for a client with true as its second argument.
                        if (shop.Authcode == obj["Access_token"].ToString())
                        {
                            client = DefaultKSClientExtendFactory.GetXPClient(shopId, true);

                        }
                        else
                        {
                            // The server holds a newer token: copy access token, expiry and
                            // refresh token into the shop record (refresh token goes into
                            // Appsecret) and persist it before building the client.
                            shop.Authcode = obj["Access_token"].ToString();
                            shop.R2_expires_in = DataConvert.ToDateTime(obj["Expiretime"]);
                            shop.Appsecret = obj["Refresh_token"].ToString();
                            _shopSetDao.InsertOrUpdateShop(shop);
                            client = DefaultKSClientExtendFactory.GetXPClient(shopId);

                        }
                    }
                    else
                    {
                        IsRefeshToken = true;
                    }
                }
                else
                {
                    IsRefeshToken = true;
                }
                // client is only set when IsRefeshToken is still false, so the request runs only
                // on that path.
                if (!IsRefeshToken)
                {
                    responseData = (KSResponse)client.ExecuteWithRetryTime(request);
                }
                if (responseData != null)
                {
                    if (responseData.result != 1)
                    {
                        Log.WriteLog("调用接口失败!:" + responseData.error_msg);
                        // Only a body containing the token-expired marker upgrades a failure to a
                        // refresh; other failures are returned as they are.
                        if (responseData.Body.Contains("TOKEN过期"))
                        {
                            IsRefeshToken = true;
                        }
                    }
                }
                // Reached when there was no usable server token or the reply was token-expired.
                // The whole block runs under _lockObj, so two calls for different shops still take
                // turns at the editor.
                if (IsRefeshToken)
                {
                    lock (_lockObj)
                    {

                        // The editor was shown for this shop within the current timer window, so
                        // the request is simply rerun with a client built with false, without
                        // asking the user again.
                        if (_shopAndShowAuthCodeDic.ContainsKey(shopId) && _shopAndShowAuthCodeDic[shopId])
                        {
                            client = DefaultKSClientExtendFactory.GetXPClient(shopId, false);

                            return client.ExecuteWithRetryTime(request);
                        }
                        _isAuthing = true;
                        IShopKSPresenter shopPresenter = ObjectGetter.GetPresenter<IShopKSPresenter>();
                        // Opens the shop editor through the presenter; its boolean result decides
                        // whether the request is retried below.
                        bool flg = shopPresenter.EditShop(shop);
                        // Set after EditShop returns, whatever its result, so later failures for
                        // this shop skip the editor until the timer clears the flag.
                        _shopAndShowAuthCodeDic[shopId] = true;
                        if (!_shopIdList.Contains(shopId))
                        {
                            _shopIdList.Add(shopId);
                        }

                        _isAuthing = false;
                        // The editor reported success, so the request is rerun on a freshly built
                        // client and that result is returned.
                        if (flg)
                        {
                            client = DefaultKSClientExtendFactory.GetXPClient(shopId, false);
                            return client.ExecuteWithRetryTime(request);
                        }
                        // No reply exists yet (the request never ran because no server token was
                        // found), so it is run once here so there is something to return.
                        if (responseData == null)
                        {
                            client = DefaultKSClientExtendFactory.GetXPClient(shopId, false);
                            responseData = (KSResponse)client.ExecuteWithRetryTime(request);
                        }
                        // A reply without an error object gets error code "11" with a
                        // signature-check-failed message, so callers can see the call did not
                        // succeed even when the SDK filled no error.
                        if (responseData != null && responseData.errorResponse == null)
                        {
                            responseData.errorResponse = new errorResponse();
                            responseData.errorResponse.error_code = "11";
                            responseData.errorResponse.error_msg = "签名校验失败";
                        }
                        return (T)responseData;
                    }
                }
                else
                {
                    return (T)responseData;
                }
            }
            // Only reached when the shop record was not found; responseData is still null, so null
            // is returned.
            return (T)responseData;
        }

        /// <summary>
        /// Asks the auth server for the token JSON stored for this shop, keyed by shop.Appkey.
        /// Returns the JSON without its prefix, the raw text when it parses as JSON, or an empty
        /// string otherwise.
        /// </summary>
        public static string GetServerToken(Sys_shop shop)
        {
            string result = string.Empty;
            // Method, mall id, the fixed SysId value and the password from KSAppInfo go in the
            // query string, and the values are not escaped.
            string getServer = KSAppInfo.authCodeUrl + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}", "GetAuth", shop.Appkey, "59", KSAppInfo.GetSszgpassword());
            result = doGet(getServer);

            // A reply starting with the fixed prefix is trimmed and has every copy of the prefix
            // removed.
            if (!string.IsNullOrEmpty(result) && result.StartsWith("ADDACCABB"))
            {
                return result.Trim().Replace("ADDACCABB", "");
            }
            else
            {
                // Without the prefix, the text is kept only if it parses as JSON; the parsed
                // object is discarded and the original string is returned below.
                try
                {
                    JObject jsonData = (JObject)JsonConvert.DeserializeObject(result);
                }
                catch
                {
                    return "";
                }
            }
            return result;
        }

        /// <summary>
        /// Uploads the shop's token data to the auth server with the SetAuth method; true only when
        /// the reply has the prefix and a JSON Id above zero. With isGetMerchant it first stores
        /// the merchant openId and seller id from the decrypted access token.
        /// </summary>
        public static bool ksPopAuthTokenRefresh(Sys_shop shop, bool isGetMerchant)
        {
            // Authcode is decrypted here because shop records keep it encrypted, as uploadServer's
            // encrypt step shows.
            if (isGetMerchant)
            {
                string name = string.Empty;
                string remark = string.Empty;
                string openId = string.Empty;
                if (GetMerchantMessage(RijndaelCrypt.DecryptTo(shop.Authcode), out name, out remark, out openId))
                {
                    shop.Appkey = openId;
                    shop.Remark = remark;
                }

            }
            bool isSuccess = false;
            // The upload needs a non-empty Appkey, because it is sent as the mall id; otherwise
            // only a log line is written and false is returned.
            if (shop != null && !string.IsNullOrEmpty(shop.Appkey))
            {
                // Unlike the other query values, the token JSON is escaped with
                // Uri.EscapeDataString, since it contains quotes, braces and spaces.
                string postServer = KSAppInfo.authCodeUrl + string.Format("?Method={0}&mallID={1}&SysId={2}&renrafenPassword={3}&shopAuthInfoJson={4}", "SetAuth", shop.Appkey, "59", KSAppInfo.GetSszgpassword(), Uri.EscapeDataString(GetParameter(shop)));
                string result = doGet(postServer);
                // doGet returns an empty string on any failure, so a failed request falls through
                // to the failure log here.
                if (result.StartsWith("ADDACCABB"))
                {
                    JObject jsonData = (JObject)JsonConvert.DeserializeObject(result.Trim().Replace("ADDACCABB", ""));
                    if (jsonData != null && jsonData["Id"] != null && DataConvert.ToInt(jsonData["Id"]) > 0)
                    {
                        isSuccess = true;
                    }
                }
                if (!isSuccess)
                {
                    Log.WriteLog("上传快手token信息失败!");
                }
            }
            else
            {
                Log.WriteLog("上传快手token信息失败!Sys_shop 对象为空 或 shop_id 字段为空!");
                isSuccess = false;
            }
            return isSuccess;

        }

        /// <summary>
        /// Exchanges the shop's authorization code for tokens, fills the view entity with token,
        /// expiry, refresh token and open id, checks the merchant against the shop, and uploads the
        /// result. On failure it returns false and puts a user-facing message in error.
        /// </summary>
        public static bool GetTokenMessage(ref ShopViewEntity shop,out string error)
        {
            error = "";
            try
            {
                string app_id = KSAppInfo.AppKey;
                string secret = KSAppInfo.AppSecret;
                string result = "";
                string authCode = shop.AuthCode;
                // An empty code is rejected before any network call.
                if (string.IsNullOrEmpty(authCode))
                {
                    error = "授权码为空!";
                    return false;
                }
                // The app id and secret come from KSAppInfo, while the code is the one the user
                // pasted into the shop.
                string getTokenString = string.Format("https://s.kwaishop.com/oauth2/access_token?app_id={0}&grant_type=code&code={1}&app_secret={2}", app_id, authCode, secret);
                result = HttpGet(getTokenString);
                JObject obj = (JObject)JsonConvert.DeserializeObject(result);
                // The endpoint reports success as result "1" in the JSON body, not through the
                // HTTP status.
                if (obj != null && obj["result"] != null && obj["result"].ToString() == "1")
                {
                    shop.AuthCode = obj["access_token"].ToString();
                    // Expiry is relative to the local clock: an expires_in of 86400 gives a time
                    // 24 hours from now.
                    shop.R2_expires_in = System.DateTime.Now.AddSeconds(DataConvert.ToInt(obj["expires_in"].ToString()));
                    shop.AppSecret = obj["refresh_token"].ToString();
                    shop.AppKey = obj["open_id"].ToString();
                    shop.HasExpiryInfo = true;
                    string name = "";
                    string sellerId = "";
                    string openId = "";
                    // Uses the new access token to read the merchant, which proves the token works
                    // and supplies the name used in the shop check.
                    if (GetMerchantMessage(shop.AuthCode, out name, out sellerId,out openId))
                    {
                        // A code issued for a different merchant is refused here before anything
                        // is uploaded, and the error message names the merchant the code belongs
                        // to.
                        if (!CheckShopName(ref shop,sellerId,name))
                        {
                            error = @"快手店铺信息和授权码不匹配。 " + Environment.NewLine + "请务必使用当前快手店铺" + @"""" + name + @"""" + "，以获取与当前快手店铺匹配的授权信息!";

                            return false;
                        }
                        // The merchant openId replaces the open_id set above, and the seller id
                        // goes into Remark, matching ksPopAuthTokenRefresh.
                        shop.AppKey = openId;
                        shop.Remark = sellerId;
                        // The upload result is not checked, so the method returns true even if the
                        // auth server rejects the data.
                        uploadServer(ref shop);
                        return true;
                    }
                    else
                    {
                        error = "获取商家信息失败!";
                        return false;
                    }
                }
                else if (obj != null && obj["result"].ToString() == "100200105")
                {
                    error = "授权码已过期,请重新获取授权码!";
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
                // Any exception, including a missing key in the JSON, ends here with a generic
                // message.
                Log.WriteLog(ex);
                error = "获取授权失败!";
                return false;
            }
        }

        /// <summary>
        /// Matches if the trimmed account or shop name contains the trimmed merchant name or seller
        /// id. For example, shop name "Acme Flagship Store" and merchant name "Acme" give true on
        /// the second test.
        /// </summary>
        private static bool CheckShopName(ref ShopViewEntity shop,string sellid,string name)
        {
              if(shop.Acount.Trim().Contains(name.Trim()))
            {
                return true;
            }
            else if (shop.ShopName.Trim().Contains(name.Trim()))
            {
                return true;
            }
            else if (shop.Acount.Trim().Contains(sellid.Trim()))
            {
                return true;
            }
            else if (shop.ShopName.Trim().Contains(sellid.Trim()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Calls the seller-info API with a client built straight from the given token, bypassing
        /// the factory and any stored shop. It fills name, sellerId and openId only when result is
        /// 1; otherwise they stay empty.
        /// </summary>
        public static bool GetMerchantMessage(string token, out string name, out string sellerId,out string openId)
        {
            name = string.Empty;
            sellerId = string.Empty;
            openId = string.Empty;
            DefaultKSClientExtend clientExt = new DefaultKSClientExtend(KSAppInfo.ReqURL, KSAppInfo.AppKey, KSAppInfo.AppSecret, token, KSAppInfo.SignSecret);
            OpenUserSellerGetRequest request = new OpenUserSellerGetRequest();
            OpenUserSellerGetResponse response = clientExt.ExecuteWithRetryTime(request);
            if (response != null && response.result == 1)
            {
                name = response.data.name;
                sellerId = response.data.sellerId;
                openId = response.data.openId;
                return true;
            }
            Log.WriteLog("获取商家信息失败!接口返回:" + (response != null ? response.Body : "接口返回为空!"));
            return false;
        }

        /// <summary>
        /// Serializes the shop's token fields into the JSON that SetAuth expects; Modifytime is not
        /// set, so it is written as DateTime's default.
        /// </summary>
        private static string GetParameter(Sys_shop shop)
        {
            shopAuthInfoJson shopAuth = new shopAuthInfoJson();
            shopAuth.mallid = shop.Appkey;
            shopAuth.Access_token = shop.Authcode;
            shopAuth.Refresh_token = shop.Appsecret;
            // Expiry is sent as text in the "yyyy-MM-dd HH:mm:ss" format, in local time and with
            // no zone.
            shopAuth.Expiretime = shop.R2_expires_in.ToString("yyyy-MM-dd HH:mm:ss");
            shopAuth.Sysid = 59;
            shopAuth.Sszgusername = shop.Sszgusername;
            shopAuth.Mallname = shop.Name;
            shopAuth.Remark1 = shop.Remark;

            return JsonConvert.SerializeObject(shopAuth);
        }

        /// <summary>
        /// Copies the view entity into a new Sys_shop, encrypting the access and refresh tokens,
        /// and uploads it without the merchant lookup because that already ran in GetTokenMessage.
        /// </summary>
        private static void uploadServer(ref ShopViewEntity shop)
        {
            Sys_shop popshop = new Sys_shop();
            popshop.Appkey = shop.AppKey;
            popshop.Authcode = RijndaelCrypt.EncryptTo(shop.AuthCode);
            popshop.Appsecret = RijndaelCrypt.EncryptTo(shop.AppSecret);
            popshop.R2_expires_in = shop.R2_expires_in;
            popshop.Sysid = 59;
            popshop.Sszgusername = shop.SsUserName;
            popshop.Password = shop.SsPwd;
            popshop.Username = shop.Acount;
            popshop.Name = shop.ShopName;
            popshop.Remark = shop.Remark;
            ksPopAuthTokenRefresh(popshop, false);
        }




        /// <summary>
        /// Single GET with no retry; any exception is logged and turned into an empty string, so
        /// callers only ever see text.
        /// </summary>
        private static string doGet(string url)
        {
            try
            {
                HttpWebRequest myReq = GetWebRequest(url, "GET");
                myReq.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Overrides the much longer timeout set in GetWebRequest, so auth-server calls
                // give up after 15 seconds.
                myReq.Timeout = 15000;
                HttpWebResponse httpWebResponse = (HttpWebResponse)myReq.GetResponse();
                String charSet = httpWebResponse.CharacterSet;
                // Falls back to UTF-8 when the response declares no charset; an unknown charset
                // name makes GetEncoding throw, which the catch turns into an empty string.
                if (string.IsNullOrEmpty(charSet))
                {
                    charSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charSet);

                return GetResponseAsString(httpWebResponse, encoding);


            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return "";
            }
        }

        /// <summary>
        /// Builds a keep-alive request with a fixed user agent and a 3,000,000 ms timeout; doGet
        /// lowers the timeout afterwards.
        /// </summary>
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
        /// <returns>响应文本</returns>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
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
                // The response itself is closed here too, so the caller must not use it after this
                // returns.
                if (rsp != null) rsp.Close();
            }
        }

        #region   HttpGet请求
        /// <summary>
        /// Tries the GET up to four times (i from 0 to 3) and returns the first non-empty body, or
        /// an empty string when every attempt fails.
        /// </summary>
        public static string HttpGet(string url)
        {
            string result = "";
            int i = 0;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream httpResStream = null;
            System.IO.StreamReader sr = null;

            while (i <= 3)
            {
                string htmlCode = "";
                request = null;
                response = null;
                httpResStream = null;
                sr = null;
                try
                {
                    // This replaces the process-wide certificate callback, so it applies to every
                    // later HTTPS request made through ServicePointManager, not just this one.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    request = UrlUtil.GetHttpWebRequest(url);

                    request.Method = "GET";
                    request.KeepAlive = false;
                    response = (HttpWebResponse)request.GetResponse();
                    httpResStream = response.GetResponseStream();
                    sr = new System.IO.StreamReader(httpResStream, Encoding.GetEncoding("utf-8"));
                    htmlCode = sr.ReadToEnd();
                    // The body is parsed before the empty check, so a body that is not JSON
                    // throws, is logged and counts as a failed attempt, with no pause before the
                    // next one.
                    JObject jsonData = (JObject)JsonConvert.DeserializeObject(htmlCode);
                    if (!string.IsNullOrEmpty(htmlCode))
                    {
                        result = htmlCode;
                        break;
                    }
                    else
                    {
                        // Only an empty body waits one second before the next attempt; exceptions
                        // retry at once.
                        Thread.Sleep(1 * 1000);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    // The counter moves in finally, so attempts that throw also count toward the
                    // limit of four.
                    i++;
                    if (sr != null) { sr.Close(); sr.Dispose(); }
                    if (httpResStream != null) { httpResStream.Close(); httpResStream.Dispose(); }
                    if (response != null) { response.Close(); }
                }


            }

            return result;
        }

        /// <summary>
        /// Accepts a certificate only when no SSL policy errors were reported.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
        #endregion

        /// <summary>
        /// Json.NET writes these property names as they stand, so renaming one changes the key the
        /// auth server receives.
        /// </summary>
        private class shopAuthInfoJson
        {
            public string mallid { get; set; }
            public string Access_token { get; set; }
            public string Refresh_token { get; set; }
            public string Expiretime { get; set; }
            public DateTime Modifytime { get; set; }
            public string Sszgusername { get; set; }
            public int Sysid { get; set; }
            public string Remark1 { get; set; }
            public string Mallname { get; set; }
        }

        /// <summary>
        /// Default overload used by the order and service-market wrappers; it allows escalation to
        /// GetResponse.
        /// </summary>
        private T ResponseData<T, TT>(TT request, int shopId)
            where T : KSResponse
            where TT : IKSRequest<T>
        {
            return ResponseData<T, TT>(request, shopId, true);
        }

        /// <summary>
        /// Runs the request once on the factory client for the shop. On a non-success result it
        /// logs the API name and body, and when IsRefresh is true and the body has the
        /// token-expired marker it returns GetResponse's result, falling back to the first reply if
        /// that is null.
        /// </summary>
        private T ResponseData<T, TT>(TT request, int shopId, bool IsRefresh)
           where T : KSResponse
           where TT : IKSRequest<T>
        {
            DefaultKSClientExtend client = DefaultKSClientExtendFactory.GetXPClient(shopId);
            var responseData = client.ExecuteWithRetryTime<T>(request);
            if (responseData != null)
            {
                if (responseData.result != 1)
                {
                    Log.WriteLog("API名称:" + request.GetApiName() + ":返回结果:"+responseData.Body);
                    if (IsRefresh)
                    {
                        if (responseData.Body.Contains("TOKEN过期"))
                        {
                            T result = GetResponse<T>(request, shopId);
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            // Also returns null when the client returned nothing, since no check or refresh runs
            // in that case.
            return responseData;
        }
    }
}
