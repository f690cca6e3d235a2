/*
 * Builds DefaultSelveFenClientExtend instances for shops whose Sysid is 18, filling in a
 * time-based password and a session token taken from the shop record. GetSelveFenClient loads the
 * shop through GetShopById, then calls GetSszgpassword and GetSession. GetSession renews the token
 * over HTTP when the stored one is missing, close to expiry, or a refresh is forced; GetAuthcode
 * copies the JSON reply into the shop, the shop is saved, and the decrypted stored token is
 * returned. The static DAO is set only inside GetShopById and GetSession later saves through it,
 * so GetShopById must run first, as it does in every caller here.
 */
using System;
using System.Text;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Service.Cache;

using Renrafen.CommonUtil;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.Service.ToolServer.SelveFen
{
    static class DefaultSelveFenClientExtendFactory
    {
        /// <summary>
        /// Shared by all calls; null until the first GetShopById, which fills it from ObjectGetter.
        /// </summary>
        static IShopSetDao _shopSetDao;
        static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        public static DefaultSelveFenClientExtend GetSelveFenClient(int shopId)
        {
            return GetSelveFenClient(shopId, false);
        }

        /// <summary>
        /// Returns null when shopId is 0 or negative, when no shop is found, or when its Sysid is
        /// not 18, so callers must handle a null client. The password is computed anew on each
        /// call, so clients made in different minutes carry different passwords.
        /// </summary>
        public static DefaultSelveFenClientExtend GetSelveFenClient(int shopId, bool needRefresh)
        {

            DefaultSelveFenClientExtend defaultSelveFenClient = null;
            if (shopId > 0)
            {
                Sys_shop currShop = GetShopById(shopId);

                if (currShop != null && currShop.Sysid == 18)
                {
                    string sszgpassword = GetSszgpassword();
                    string session = GetSession(currShop, needRefresh);
                    // The proxy URL is fixed here, while the overload below takes it from the
                    // caller; the session token becomes the client's default authorization code.
                    defaultSelveFenClient = new DefaultSelveFenClientExtend("http://selvefen-proxy.example/Handlers/DefaultSelveFenClientHandler.ashx",
                                SelveFenAppInfo.VDAppKey,
                                SelveFenAppInfo.VDAppSecret,
                                sszgpassword,
                                session);
                }
            }

            return defaultSelveFenClient;
        }

        /// <summary>
        /// Same checks and null result as the overload above, but the session is never
        /// force-refreshed.
        /// </summary>
        public static DefaultSelveFenClientExtend GetSelveFenClient(int shopId, string url)
        {
            DefaultSelveFenClientExtend defaultSelveFenClient = null;
            if (shopId > 0)
            {
                Sys_shop currShop = GetShopById(shopId);

                if (currShop != null && currShop.Sysid == 18)
                {
                    string sszgpassword = GetSszgpassword();
                    string session = GetSession(currShop);
                    defaultSelveFenClient = new DefaultSelveFenClientExtend(url,
                                SelveFenAppInfo.VDAppKey,
                                SelveFenAppInfo.VDAppSecret,
                                sszgpassword,
                                session);
                }
            }
            return defaultSelveFenClient;
        }

        private static string GetSession(Sys_shop shop)
        {
            return GetSession(shop, false);
        }

        /// <summary>
        /// Returns the plain access token for the shop, or null when the shop is null or has no
        /// stored token even after a renewal attempt. A failed renewal is logged and swallowed, so
        /// an older stored token, if any, is still returned.
        /// </summary>
        private static string GetSession(Sys_shop shop, bool needRefresh)
        {
            string session = null;

            if (shop == null)
            {
                IShopSelveFenPresenter shopTaobaoPresenter = ObjectGetter.GetPresenter<IShopSelveFenPresenter>();

                bool ret = shopTaobaoPresenter.EditShop(shop);

                return session;
            }


            // Renewal example: with R2_expires_in at now plus 10 hours the test against now plus
            // 18 hours holds and a refresh runs; at now plus 2 days it runs only when needRefresh
            // is true. MinValue marks an expiry that was never set.
            if ((string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now.AddHours(18)) || needRefresh)
            {
                try
                {
                    string appkey = SelveFenAppInfo.VDAppKey;
                    string secret = SelveFenAppInfo.VDAppSecret;

                    string url = "https://api.selvefen.com/oauth2/refresh_token";

                    // The query holds the app key, the refresh token that GetAuthcode keeps in
                    // shop.Remark, and the grant type; only the part after the question mark is
                    // used, as the POST body below.
                    url = UrlUtil.AddParmToUrl(url, "appkey", appkey);//商户账号的APPKEY
                    url = UrlUtil.AddParmToUrl(url, "refresh_token", shop.Remark);//前一次授权获得的Refresh Token
                    url = UrlUtil.AddParmToUrl(url, "grant_type", "refresh_token");//refresh_token

                    int count = 0;
                    System.Net.HttpWebRequest httpRequest = null;
                    System.Net.WebResponse response = null;
                    System.IO.Stream reqStream = null;
                    System.IO.StreamReader sr = null;
                    do
                    {
                        httpRequest = null;
                        response = null;
                        reqStream = null;
                        sr = null;
                        try
                        {
                            string retContent = string.Empty;
                            // Inner pass: up to 3 POSTs, stopping early on a non-empty reply
                            // without the system-busy text, with a 1 second pause after each reply
                            // that fails that test, including the third.
                            for (int i = 1; i <= 3; i++)
                            {
                                // Removing the base address and the question mark leaves the
                                // form-encoded parameters, sent as ASCII bytes; ContentLength is
                                // set to that byte count, which the written body must match.
                                byte[] bytes = Encoding.ASCII.GetBytes(url.Replace("https://api.selvefen.com/oauth2/refresh_token?", ""));

                                httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("https://api.selvefen.com/oauth2/refresh_token/");
                                httpRequest.Method = "POST";
                                httpRequest.ContentType = "application/x-www-form-urlencoded";
                                httpRequest.ContentLength = bytes.Length;

                                using (System.IO.Stream outstream = httpRequest.GetRequestStream())
                                {
                                    outstream.Write(bytes, 0, bytes.Length);
                                }

                                using (response = httpRequest.GetResponse())
                                {
                                    sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                    retContent = sr.ReadToEnd();
                                }
                                if (!string.IsNullOrEmpty(retContent) && retContent.IndexOf("请稍等系统繁忙") < 0)
                                {
                                    break;
                                }

                                System.Threading.Thread.Sleep(1000);
                            }
                            // Whatever non-empty reply the inner pass ended with, even a busy
                            // reply after 3 tries, goes to GetAuthcode; a reply that is not a JSON
                            // object makes it throw, and the catch below logs that.
                            if (!string.IsNullOrEmpty(retContent))
                            {
                                bool ret = GetAuthcode(retContent, ref shop);
                                if (ret)
                                {
                                    // Relies on _shopSetDao set earlier by GetShopById; the shop
                                    // now holds the encrypted new token, its expiry and the new
                                    // refresh token.
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    // A reply with a positive status code leaves the shop
                                    // unchanged, and the shop is passed to the presenter's
                                    // EditShop instead of being saved.
                                    IShopSelveFenPresenter shopTaobaoPresenter = ObjectGetter.GetPresenter<IShopSelveFenPresenter>();

                                    bool ret1 = shopTaobaoPresenter.EditShop(shop);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            //异常
                            Log.WriteLog(ex);
                        }
                        finally
                        {
                            if (sr != null)
                            {
                                sr.Close();
                                sr.Dispose();
                            }
                            if (reqStream != null)
                            {
                                reqStream.Close();
                                reqStream.Dispose();
                            }
                            if (response != null)
                            {
                                response.Close();
                            }
                        }

                        // response stays null only when no POST in this pass got a response, for
                        // example when GetResponse threw; then the whole pass repeats. count
                        // reaches 1, 2 and 3 with continue and 4 with break, so there are at most
                        // 4 passes.
                        if (response == null && (++count) <= 3)
                        {
                            continue;
                        }

                        break;
                    } while (true);


                }
                catch (Exception ex)
                {
                    // Errors outside the inner try end here: the shop goes to EditShop, the
                    // failure is logged, and the method goes on with whatever token the shop still
                    // holds.
                    IShopSelveFenPresenter shopTaobaoPresenter = ObjectGetter.GetPresenter<IShopSelveFenPresenter>();

                    bool ret = shopTaobaoPresenter.EditShop(shop);
                    Log.WriteLog("自动获取授权信息失败");
                    Log.WriteLog(ex);
                }


            }

            // The token is stored encrypted by GetAuthcode, so it is decrypted before being handed
            // to the client.
            if (!string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }

            return session;
        }

        /// <summary>
        /// Copies a refresh reply into the shop and returns false only when status.status_code
        /// converts to a number above 0, leaving the shop untouched in that case. Missing result
        /// fields are skipped and still give true. A reply without a status object, or a successful
        /// one without a result object, throws.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {

            bool ret = true;

            JObject jsonParsed = (JObject)JsonConvert.DeserializeObject(responseContent);

            JValue JVStatusCode = (JValue)jsonParsed["status"]["status_code"];


            if (JVStatusCode != null && DataConvert.ToInt(JVStatusCode.Value) > 0)
            {
                ret = false;
            }

            if (ret)
            {
                JValue JVAuthcode = (JValue)jsonParsed["result"]["access_token"];
                if (JVAuthcode != null)
                {
                    shop.Authcode = DataConvert.ToString(JVAuthcode.Value);
                    //加密Authcode
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                JValue JVR2_Expires_In = (JValue)jsonParsed["result"]["expire_in"];
                if (JVR2_Expires_In != null)
                {
                    // expire_in is read as seconds and added to TaobaoTime, so 86400 gives
                    // TaobaoTime plus one day; GetSession compares this value with now plus 18
                    // hours.
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(JVR2_Expires_In.Value)));
                }
                JValue JVR1_expires_in = (JValue)jsonParsed["result"]["refresh_token"];
                if (JVR1_expires_in != null)
                {
                    // The new refresh token goes into Remark, where the next renewal reads it.
                    shop.Remark = DataConvert.ToString(JVR1_expires_in.Value);
                }

            }

            return ret;
        }



        /// <summary>
        /// Builds the password from a fixed prefix plus the minutes elapsed since midnight of
        /// TaobaoTime's date, so it changes every minute. Example: at 09:30:00 the suffix is "570";
        /// at 09:30:30 TotalMinutes is 570.5 and its text form keeps the fraction.
        /// </summary>
        static private string GetSszgpassword()
        {
            string sszgpassword = "PASSWORD_PREFIX_PLACEHOLDER";

            string today = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";

            DateTime endtime = DateTime.Parse(today);

            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(endtime);


            return sszgpassword + ts.TotalMinutes.ToString();
        }

    }
}
