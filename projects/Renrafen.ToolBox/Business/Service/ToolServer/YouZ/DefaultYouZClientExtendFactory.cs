/*
 * Builds authenticated YouZ API clients for a shop and keeps that shop's stored tokens current.
 * GetYouZClient loads the shop record through a lazily created DAO and, when the shop has a
 * UserId, first checks its WhiteName flag through a presenter. It refreshes tokens when asked to
 * or when the stored expiry is within a day, writes the new encrypted tokens back to the shop
 * record, and builds the client from the decrypted session. ShopAccessInfoGet fetches token data
 * from a relay endpoint. RefreshToken posts to the token endpoint directly with its own nested
 * retry loops, and StampToDateTime turns its millisecond timestamp into a DateTime.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service.Cache;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using ObdeBex;
using ObdeBex.Request.Shop;
using ObdeBex.Response.Shop;

namespace Renrafen.ToolBox.Business.Service.ToolServer.YouZ
{
    /// <summary>
    /// 聚合连接远程API工厂
    /// </summary>
    internal static class DefaultYouZClientExtendFactory
    {
        /// <summary>
        /// This DAO for shop records is created on first use by GetShopById and then shared by
        /// every later call, including the save in GetYouZClient.
        /// </summary>
        private static IShopSetDao _shopSetDao;
        /// <summary>
        /// 通过店铺Id获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Returns null when shopId is not positive, when the shop is not found, or when the shop
        /// is not a YOUZ shop after any refresh. isRefresh forces a token refresh, and it is also
        /// switched on automatically near expiry.
        /// </summary>
        public static DefaultYouZClientExtend GetYouZClient(int shopId, bool isRefresh)
        {
            DefaultYouZClientExtend yzClient = null;
            if (shopId > 0)
            {
                var shop = GetShopById(shopId);
                if (shop == null)
                {
                    return yzClient;
                }

                #region 判断店铺是否有退款订单
                // A UserId of 0 skips the WhiteName check and goes straight to the expiry and
                // refresh logic.
                if (shop.UserId != 0)
                {
                    IShopYouZPresenter presenter = ObjectGetter.GetPresenter<IShopYouZPresenter>();

                    ShopAccessInfoGetResponse response = presenter.ShopAccessInfoGet(shop.UserId.ToString(), shop.Sszgusername);
                    // A null presenter response is not treated as refunded, and control continues
                    // to the refresh check.
                    if (response != null)
                    {
                        // When WhiteName converts to false, the shop gets a client with an empty
                        // session, which skips both the refresh and the shop-type check below.
                        bool isRefund = DataConvert.ToBoolean(response.WhiteName);
                        if (isRefund == false)
                        {
                            Log.WriteLog("有赞已退款，未订购！");
                            yzClient = new DefaultYouZClientExtend("http://open.koudaitong.com/api/oauthentry?", YouZAppInfo.YouZAppKey, YouZAppInfo.YouZAppSecret, "");
                            return yzClient;
                        }
                    }
                }
                #endregion

                #region 判断是否刷新Authcode
                // Refresh is forced from one day before the stored expiry onward. With
                // R2_expires_in at the 10th 12:00, any call from the 9th 12:00 on refreshes,
                // whatever isRefresh was.
                if (DateTime.Now >= shop.R2_expires_in.AddDays(-1))
                {
                    isRefresh = true;
                }
                if (isRefresh)
                {
                    string authcode = string.Empty, r2_authcode = string.Empty, username = string.Empty, password = string.Empty;
                    // Token data comes from this class's own ShopAccessInfoGet, not from the
                    // presenter used above. A null response leaves the stored tokens as they were.
                    ShopAccessInfoGetResponse response = ShopAccessInfoGet(shop.UserId.ToString(), shop.Sszgusername);
                    if (response != null)
                    {
                        authcode = response.AccessToken;
                        r2_authcode = response.RefreshToken;

                        // Remark holds the refresh token as Base64 only, while Authcode is Base64
                        // and then Rijndael-encrypted. GetSession undoes Authcode in the reverse
                        // order, so both steps must stay paired.
                        shop.Remark = Base64.ToBase64(r2_authcode);
                        shop.Authcode = RijndaelCrypt.EncryptTo(Base64.ToBase64(authcode));


                        // The one-day check above reads this stored expiry on the next call.
                        shop.R2_expires_in = DataConvert.ToDateTime(response.ExpiresIn);

                        shop.Modifydate = DateTime.Now;

                        // _shopSetDao is already set at this point, because GetShopById ran
                        // earlier in this call.
                        _shopSetDao.InsertOrUpdateShop(shop);
                        // Reloading gives the record as saved. If the lookup now returns null, the
                        // check below makes the method return null.
                        shop = GetShopById(shopId);
                    }
                }
                #endregion

                if (shop != null && shop.Sysid == (int)SysId.YOUZ)
                {
                    // The session is the decrypted access token, or null when Authcode is empty.
                    string session = GetSession(shop);
                    yzClient = new DefaultYouZClientExtend("http://open.koudaitong.com/api/oauthentry?", YouZAppInfo.YouZAppKey, YouZAppInfo.YouZAppSecret, session);
                }
            }

            return yzClient;
        }

        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {
                //刷新授权
                IShopYouZPresenter presenter = ObjectGetter.GetPresenter<IShopYouZPresenter>();
                var isEdited = presenter.EditShop(shop);

                return session;
            }
            else if (shop != null && !String.IsNullOrEmpty(shop.Authcode))
            {
                // This reverses the encoding written in GetYouZClient: it decrypts with
                // RijndaelCrypt first, then decodes the Base64.
                return Base64.FromBase64(RijndaelCrypt.DecryptTo(shop.Authcode));
            }

            return session;
        }

        /// <summary>
        /// Asks the relay endpoint for the shop's token data, keyed by the YouZ shop id
        /// (GetYouZClient passes UserId as a string) and by Sszgusername as the buyer phone.
        /// </summary>
        public static ShopAccessInfoGetResponse ShopAccessInfoGet(string kdtId, string buyerPhone)
        {
            ShopAccessInfoGetRequest req = new ShopAccessInfoGetRequest();
            req.KdtId = kdtId;
            req.BuyerPhone = buyerPhone;
            RenrafenClient client = new RenrafenClient("http://pdd.shopapi.example/api/YzInfoGet.ashx", "json");
            return client.Execute(req);
        }

        /// <summary>
        /// Exchanges a refresh token, passed as code, for new tokens by posting JSON to the YouZ
        /// token endpoint. Results come back through the out parameters, which keep their defaults
        /// (empty strings and the current time) when the call or parsing fails. Exceptions are
        /// logged and swallowed.
        /// </summary>
        public static void RefreshToken(string code, out string token, out string refresh_token, out DateTime expires_in, out string errMsg)
        {
            errMsg = "";

            token = string.Empty;
            refresh_token = string.Empty;
            expires_in = System.DateTime.Now;
            string expires = string.Empty;

            string client_id = YouZAppInfo.YouZAppKey;
            string client_secret = YouZAppInfo.YouZAppSecret;
            string redirect_uri = "http://app.shopapi.example/yz.aspx";

            // 参数
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["client_id"] = client_id;
            dict["client_secret"] = client_secret;
            dict["refresh_token"] = code;
            dict["redirect_uri"] = redirect_uri;
            dict["authorize_type"] = "refresh_token";

            // The parameters are sent as a JSON object body, which matches the application/json
            // content type set below.
            string param = JsonConvert.SerializeObject(dict);

            //处理重试机制
            int right = 0;
            HttpWebRequest httpWebRequest = null;
            WebResponse webResponse = null;
            Stream reqStream = null;
            StreamReader responseReader = null;

            // The outer loop repeats only while no response has been received and right is at most
            // 3. right goes 0, 1, 2, 3 before the condition fails, so there are at most four
            // passes. webResponse becomes non-null once any GetResponse succeeds, which ends the
            // loop.
            do
            {
                httpWebRequest = null;
                webResponse = null;
                reqStream = null;
                responseReader = null;
                try
                {
                    string responseContent = string.Empty;
                    // The inner loop makes up to three posts per pass. It stops at the first
                    // non-empty body without the system-busy text, and otherwise waits one second
                    // before posting again.
                    for (var i = 1; i <= 3; i++)
                    {
                        //1. 创建请求对象
                        byte[] bs = Encoding.ASCII.GetBytes(param);
                        httpWebRequest = (HttpWebRequest)WebRequest.Create("https://open.youzanyun.com/auth/token");
                        httpWebRequest.Method = "POST";
                        httpWebRequest.ContentType = "application/json";
                        httpWebRequest.ContentLength = bs.Length;

                        //2. 添加请求参数
                        using (var reqStream1 = httpWebRequest.GetRequestStream())
                        {
                            reqStream1.Write(bs, 0, bs.Length);
                        }

                        //3. 获取响应
                        using (var webResponse1 = httpWebRequest.GetResponse())
                        {
                            webResponse = webResponse1;
                            responseReader = new StreamReader(webResponse1.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            responseContent = responseReader.ReadToEnd();
                        }

                        // After three busy or empty replies, responseContent still holds the last
                        // body, and that body is parsed below anyway.
                        if (!String.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                        {
                            break;
                        }
                        else
                        {
                            //继续循环执行，重新请求
                            Thread.Sleep(1000);
                        }
                    }

                    if (!String.IsNullOrEmpty(responseContent))
                    {
                        JObject jsonObject = (JObject)JsonConvert.DeserializeObject(responseContent);

                        //access_token,expire_in,refresh_token
                        JValue success = (JValue)jsonObject["success"];
                        // Fields are read only when success converts to true; otherwise the out
                        // values stay at their defaults and errMsg stays empty.
                        if (success != null && DataConvert.ToBoolean(success.Value))
                        {
                            JValue accessToken = (JValue)jsonObject["data"]["access_token"];
                            if (accessToken != null)
                            {
                                token = DataConvert.ToString(accessToken.Value);
                            }

                            JValue refreshToken = (JValue)jsonObject["data"]["refresh_token"];
                            if (refreshToken != null)
                            {
                                refresh_token = DataConvert.ToString(refreshToken.Value);
                            }

                            JValue expiresIn = (JValue)jsonObject["data"]["expires"];
                            if (expiresIn != null)
                            {
                                expires = DataConvert.ToString(expiresIn.Value);
                            }

                            // A missing expires leaves the string empty. StampToDateTime then
                            // parses "0000", which is zero ticks, so the result is the epoch
                            // itself.
                            expires_in = StampToDateTime(expires);

                            JValue message = (JValue)jsonObject["message"];
                            if (message != null)
                            {
                                errMsg = DataConvert.ToString(message.Value);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged here, and a retry follows only if no response had
                    // been received yet.
                    Log.WriteLog(ex);
                }
                finally
                {
                    // Closing the reader also closes the response stream it wraps.
                    if (responseReader != null)
                    {
                        //执行三步清场：1、关闭响应流 2、释放响应流对象 3、伪正常关闭http连接
                        responseReader.Close();
                        responseReader.Dispose();
                    }

                    if (reqStream != null)
                    {
                        reqStream.Close();
                        reqStream.Dispose();
                    }

                    if (webResponse != null)
                    {
                        webResponse.Close();
                    }
                }

                right++;
            }
            while (webResponse == null && right <= 3);
        }

        public static DateTime StampToDateTime(string timeStamp)
        {
            // Appending "0000" multiplies by 10,000, which turns milliseconds into 100-ns ticks.
            // For example, "1500" becomes 15,000,000 ticks, or 1.5 seconds after the epoch. A
            // non-numeric string makes long.Parse throw.
            return TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).Add(new TimeSpan(long.Parse(timeStamp + "0000")));
        }

        /// <summary>
        /// Parses a token response into the given shop. It returns false when the JSON has an error
        /// key or anything throws. Otherwise it copies the access token (encrypted with
        /// RijndaelCrypt), the expiry and the refresh token into the record.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            try
            {
                bool isAuth = true;
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(responseContent);

                JValue error = (JValue)jsonObject["error"];
                if (error != null)
                {
                    isAuth = false;
                }

                if (isAuth)
                {
                    JValue authToken = (JValue)jsonObject["data"]["access_token"];
                    if (authToken != null)
                    {
                        shop.Authcode = DataConvert.ToString(authToken.Value);
                        if (!String.IsNullOrEmpty(shop.Authcode))
                        {
                            shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                        }
                    }

                    JValue expiresIn = (JValue)jsonObject["data"]["expires_in"];
                    if (expiresIn != null)
                    {
                        // expires_in is taken as a count of seconds, converted to int and then
                        // double, and added to TaobaoTime.
                        shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(expiresIn.Value)));
                    }

                    JValue refreshToken = (JValue)jsonObject["data"]["refresh_token"];
                    if (refreshToken != null)
                    {
                        // The refresh token is stored in Remark exactly as received.
                        shop.Remark = DataConvert.ToString(refreshToken.Value);
                    }
                }

                return isAuth;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                // Only the exception message is logged, and any fields already written to shop
                // before the failure stay written.
                return false;
            }
        }
    }
}
