/*
 * Creates a client for a shop whose Sysid is 28 after making sure its access token is current.
 * GetWMClient loads the shop, gets a token from GetSession, and passes it with the request URL,
 * app key and secret to DefaultWMClientExtend. GetSession refreshes only when Authcode is empty or
 * R2_expires_in is unset or past, posting a refresh_token grant as a form body with nested
 * retries. GetAuthcode copies the flat JSON reply into the shop, which is then saved, and failures
 * send the shop to the presenter's EditShop. GetShopById must have set the shared DAO before
 * GetSession saves through it.
 */
using System;
using System.Net;
using System.Text;
using System.IO;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Renrafen.ToolBox.Service.Cache;

using TaltaRen;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Tool.Error;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common.Exception;
using Renrafen.ToolBox.IPresenter;
    
namespace Renrafen.ToolBox.Business.Service.ToolServer.WM
{
    internal static class DefaultWMClientExtendFactory
    {
        /// <summary>
        /// Static and set lazily by GetShopById, so all callers share one DAO.
        /// </summary>
        private static IShopSetDao _shopSetDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Returns null for a non-positive id, an unknown shop or any Sysid other than 28;
        /// WMOrderService uses the result without checking it.
        /// </summary>
        public static DefaultWMClientExtend GetWMClient(int shopId)
        {
            DefaultWMClientExtend wmClient = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 28)
                {
                    string session = GetSession(shop);
                    // The decrypted token, possibly null, is handed to the client as its session.
                    wmClient = new DefaultWMClientExtend(WMAppInfo.RequestUrl,WMAppInfo.WMAppKey,WMAppInfo.WMAppSecret,session);                    
                }
            }
            return wmClient;
        }

        /// <summary>
        /// Unlike the VPH factory, there is no 24-hour margin: a token expiring in one minute is
        /// still used, and a refresh starts only once R2_expires_in is at or before now.
        /// </summary>
        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {
                IShopWMPresenter oPresenter = ObjectGetter.GetPresenter<IShopWMPresenter>();
                bool isSucc = oPresenter.EditShop(shop);
                return session;
            }

            if (string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now)
            {
                try
                {
                    string appKey = WMAppInfo.WMAppKey;
                    string appSecret = WMAppInfo.WMAppSecret;
                    string oauthRequestUrl = "https://dopen.weimob.com/fuwu/b/oauth2/token?";
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "client_id", appKey);
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "client_secret", appSecret);
                    // Remark holds the refresh token and is replaced by the new one when
                    // GetAuthcode succeeds.
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "refresh_token", shop.Remark);
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "grant_type", "refresh_token");

                    //请求失败重试三次
                    int tryTime = 0;
                    HttpWebRequest _req = null;
                    WebResponse _rep = null;
                    Stream responseStream = null;
                    StreamReader objStreamReader = null;
                    // Passes repeat only while _rep is null, at most four times. Because of the
                    // inner catch below, a pass ends with _rep null mainly when opening or writing
                    // the request fails.
                    do
                    {
                        _req = null;
                        _rep = null;
                        responseStream = null;
                        objStreamReader = null;
                        try
                        {
                            string responseContent = string.Empty;
                            // Unlike the VPH version, a failed response is caught inside this
                            // loop, so all three attempts run before the pass gives up, unless the
                            // early break below applies.
                            for (int i = 1; i <= 3; i++)
                            {
                                byte[] requestBytes = Encoding.ASCII.GetBytes(oauthRequestUrl.Replace("https://dopen.weimob.com/fuwu/b/oauth2/token?", ""));

                                _req = (HttpWebRequest)WebRequest.Create("https://dopen.weimob.com/fuwu/b/oauth2/token?");
                                _req.Method = "POST";
                                _req.ContentType = "application/x-www-form-urlencoded";
                                _req.ContentLength = requestBytes.Length;
                                using (Stream reqStream = _req.GetRequestStream())
                                {
                                    reqStream.Write(requestBytes, 0, requestBytes.Length);
                                }
                                try
                                {
                                    using (WebResponse _resp = _req.GetResponse())
                                    {
                                        _rep = _resp;
                                        objStreamReader = new StreamReader(_resp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                        responseContent = objStreamReader.ReadToEnd();
                                    }
                                    if (!string.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                                    {
                                        break;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // The exception message becomes the body, so after three
                                    // failures it reaches GetAuthcode, fails to parse, and the
                                    // shop goes to EditShop.
                                    responseContent = e.Message;
                                    // When the refresh token's own expiry W2_expires_in has passed
                                    // and the message shows the (400) bad-request text, further
                                    // attempts are skipped.
                                    if (shop.W2_expires_in <= DateTime.Now
                                        &&!string.IsNullOrEmpty(responseContent)
                                        && responseContent.IndexOf("(400) 错误的请求") >= 0)
                                    {
                                        break;
                                    }
                                }
                                
                                System.Threading.Thread.Sleep(1000);
                            }
                            if (!string.IsNullOrEmpty(responseContent))
                            {
                                bool success = false;
                                // Parse errors from a non-JSON body count as failure and are not
                                // logged.
                                try
                                {
                                    success = GetAuthcode(responseContent, ref shop);
                                }
                                catch
                                {
                                    success = false;
                                }

                                if (success)
                                {
                                    // This save relies on GetShopById having set _shopSetDao.
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    IShopWMPresenter oPresenter = ObjectGetter.GetPresenter<IShopWMPresenter>();
                                    bool isSucc = oPresenter.EditShop(shop);
                                    // Stops the outer retry loop once the user has been asked
                                    // to re-authorize, whatever the outcome.
                                    break;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Reached mainly by errors while opening or writing the request
                            // stream; the loop then repeats because _rep is still null.
                            Log.WriteLog(e);
                        }
                        finally
                        {
                            if (objStreamReader != null)
                            {
                                 objStreamReader.Close();
                                 objStreamReader.Dispose();
                            }
                            if (responseStream != null)
                            {
                                 responseStream.Close();
                                 responseStream.Dispose();
                            }
                            if (_rep != null)
                            {
                                 _rep.Close();
                            }
                        }
                    } while (_rep == null && (++tryTime) <= 3);
                }
                catch (Exception e)
                {
                    // Errors outside the passes, such as building the URL, also hand the shop to
                    // EditShop and are logged.
                    IShopWMPresenter oPresenter = ObjectGetter.GetPresenter<IShopWMPresenter>();
                    bool isSucc = oPresenter.EditShop(shop);
                    Log.WriteLog("自动获取授权信息失败");
                    Log.WriteLog(e);
                }
               
            }
            // After a failed refresh this returns the stored, possibly expired, token; it returns
            // null only when none is stored.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }

        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool b = true;
            //反序列化
            JObject jsonTop = (JObject)JsonConvert.DeserializeObject(responseContent);
            //判断授权是否成功
            JValue jvalue = (JValue)jsonTop["error"];
            if (jvalue != null)
            {
                b = false;
            }
            if (b)
            {
                jvalue = (JValue)jsonTop["access_token"];
                if (jvalue != null)
                {
                    shop.Authcode = DataConvert.ToString(jvalue.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                jvalue = (JValue)jsonTop["refresh_token_expires_in"];
                if (jvalue != null)
                {
                    shop.W2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(jvalue.Value)));
                }
                jvalue = (JValue)jsonTop["expires_in"];
                if (jvalue != null)
                {
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(jvalue.Value)));
                }
                jvalue = (JValue)jsonTop["refresh_token"];
                if (jvalue != null)
                {
                    shop.Remark = DataConvert.ToString(jvalue.Value);
                }
            }
            return b;

        }

    }
}
