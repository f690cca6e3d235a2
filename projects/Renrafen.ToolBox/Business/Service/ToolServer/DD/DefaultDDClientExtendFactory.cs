/*
 * Builds DD API clients for a shop and renews the shop's access token through the OAuth endpoint
 * when the token is missing or close to expiry. GetDDClient loads the shop, checks that it is a DD
 * shop, and passes the token from GetSession to a new DefaultDDClientExtend along with the fixed
 * app key and secret. GetSession posts a form request for a new token and retries both inside and
 * outside. It hands the JSON reply to GetAuthcode, which writes the encrypted token, the expiry
 * and the refresh token into the shop, and then saves it. When renewal fails, the DD shop form is
 * opened instead.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;

namespace Renrafen.ToolBox.Business.Service.ToolServer.DD
{
    internal static class DefaultDDClientExtendFactory
    {
        private static IShopSetDao _shopSetDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null) { _shopSetDao = ObjectGetter.GetDao<IShopSetDao>(); }
            return _shopSetDao.GetShopById(shopId);
        }

        public static DefaultDDClientExtend GetDDClient(int shopId)
        {
            DefaultDDClientExtend ddc = null;
            // Ids of zero or below, unknown shops and non-DD shops all give null.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                //有当当店铺并且有当当授权码
                if (shop != null && shop.Sysid == (int)SysShopEnum.DD)
                {
                    string authcode = GetSession(shop);
                    // When no token could be got, the session is null and the client is still
                    // created with it.
                    ddc = new DefaultDDClientExtend("http://api.open.dangdang.com/openapi/rest?", DDAppInfo.DDAppKey, DDAppInfo.DDAppSecret, authcode);
                }
            }
            return ddc;
        }

        /// <summary>
        /// 获取当当的授权码
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            // With no shop the form is opened with null, and no request is made.
            if (shop == null)
            {
                IShopDDPresenter shopDDPresenter = ObjectGetter.GetPresenter<IShopDDPresenter>();
                bool isShowForm = shopDDPresenter.EditShop(shop);
                return session;
            }

            // Renewal runs when the token is empty, the expiry was never set, or the expiry falls
            // within the next 24 hours. An expiry 20 hours away counts; one 30 hours away does
            // not.
            if (string.IsNullOrEmpty(shop.Authcode) || shop.W2_expires_in == DateTime.MinValue || shop.W2_expires_in <= DateTime.Now.AddHours(24))
            {
                try
                {
                    string appKey = DDAppInfo.DDAppKey;
                    string appSercret = DDAppInfo.DDAppSecret;
                    string url = "https://oauth.dangdang.com/authorize";
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "appId", appKey);
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "appSecret", appSercret);
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "grantType", "code");
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "code", shop.Authcode);
                    // Remark carries the refresh token that GetAuthcode wrote on the previous
                    // renewal.
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "refreshToken", shop.Remark);
                    url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "redirect_uri", "http://auth.example/DD.aspx");

                    // reCount grows only when an outer attempt ends without a response, and the
                    // fourth such failure stops the loop, so at most four outer attempts run.
                    int reCount = 0;
                    HttpWebRequest httpRequest = null;
                    WebResponse httpResponse = null;
                    Stream streams = null;
                    StreamReader reader = null;
                    do
                    {
                        httpRequest = null;
                        httpResponse = null;
                        streams = null;
                        reader = null;
                        try
                        {
                            string responseContent = string.Empty;
                            // Up to three posts are made per outer attempt, with a one-second
                            // pause after each unusable reply.
                            int times = 1;
                            while (times <= 3)
                            {
                                // The body is the query string built above with the endpoint
                                // prefix removed, encoded as ASCII.
                                var content = System.Text.Encoding.ASCII.GetBytes(url.Replace("https://oauth.dangdang.com/authorize?", ""));
                                // 2. 创建请求
                                httpRequest = (HttpWebRequest)WebRequest.Create("https://oauth.dangdang.com/authorize");
                                httpRequest.Method = "POST";
                                httpRequest.ContentType = "application/x-www-form-urlencoded";
                                httpRequest.ContentLength = content.Length;
                                // 3. 运行请求
                                using (var stream = httpRequest.GetRequestStream())
                                {
                                    stream.Write(content, 0, content.Length);
                                }
                                using (var response = httpRequest.GetResponse())
                                {
                                    // Setting httpResponse is what ends the outer loop: any reply
                                    // counts, even an empty or busy one.
                                    httpResponse = response;
                                    reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                    responseContent = reader.ReadToEnd();
                                }
                                // A reply is usable when it is non-empty and does not contain the
                                // busy-message text.
                                if (!string.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                                {
                                    break;
                                }
                                times++;
                                Thread.Sleep(1000);
                            }
                            //处理数据
                            if (!string.IsNullOrEmpty(responseContent))
                            {
                                // On success the token fields are already written, so the shop is
                                // saved; otherwise the form is opened so the token can be entered
                                // by hand.
                                bool isSccess = GetAuthcode(responseContent, ref shop);
                                if (isSccess)
                                {
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    IShopDDPresenter shopDDPresenter = ObjectGetter.GetPresenter<IShopDDPresenter>();
                                    bool isShowForm = shopDDPresenter.EditShop(shop);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions here, including JSON errors from GetAuthcode, are logged.
                            // Another attempt follows only if no response had been received.
                            Log.WriteLog(ex);
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                reader.Close();
                                reader.Dispose();
                            }
                            if (streams != null)
                            {
                                streams.Close();
                                streams.Dispose();
                            }
                            if (httpResponse != null) { httpResponse.Close(); }
                        }

                        // A failure before any response leaves httpResponse null and counts toward
                        // the four-attempt limit.
                        if (httpResponse == null)
                        {
                            reCount++;
                            if (reCount > 3)
                            {
                                break;
                            }
                        }
                    } while (httpResponse == null);
                }
                catch (Exception ex)
                {
                    // Reached for errors outside the inner try, such as while building the URL;
                    // the form is opened and the failure is logged.
                    IShopDDPresenter shopDDPresenter = ObjectGetter.GetPresenter<IShopDDPresenter>();
                    bool isShowForm = shopDDPresenter.EditShop(shop);
                    Log.WriteLog("自动获取授权信息失败");
                    Log.WriteLog(ex);
                }
            }
            // The token is kept encrypted, so it is decrypted before use; with no token, null is
            // returned.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }

        /// <summary>
        /// Parses the token reply into the shop. An error_code above 0 marks failure and leaves the
        /// shop untouched.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool isSccess = true;
            // The reply must be a JSON object; other content makes the parse or the cast throw,
            // and GetSession's inner catch logs it.
            JObject webJson = (JObject)JsonConvert.DeserializeObject(responseContent);
            JValue errValue = (JValue)webJson["error_code"];
            if (errValue != null && DataConvert.ToInt(errValue.Value) > 0)
            {
                isSccess = false;
            }
            if (isSccess)
            {
                // When error_code is absent or 0, the reply must carry a data object, or this
                // indexing throws.
                JValue token = (JValue)webJson["data"]["access_token"];
                if (token != null)
                {
                    shop.Authcode = DataConvert.ToString(token.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        // The access token is encrypted before it is stored, matching the decrypt
                        // in GetSession.
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                JValue time = (JValue)webJson["data"]["expires_in"];
                if (time != null)
                {
                    // expires_in is a count of seconds added to TaobaoTime; a value of 86400 sets
                    // the expiry to TaobaoTime plus one day.
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(time.Value)));
                }

                JValue token1 = (JValue)webJson["data"]["refresh_token"];
                if (token1 != null)
                {
                    // The refresh token goes into Remark, which the next renewal sends as
                    // refreshToken.
                    shop.Remark = DataConvert.ToString(token1.Value);
                }
            }
            return isSccess;
        }
    }
}
