/*
 * Builds per-shop JG clients and keeps their tokens current. GetJGClient loads the shop and can
 * trade the refresh token kept in the shop's Remark for a new access token through RefreshToken.
 * It then stores the encrypted token, persists the shop and builds a client from the decrypted
 * Authcode. RefreshToken signs a GET request, sends it through doGet, and reads the tokens out of
 * a JSON reply whose ResultMsg is itself a JSON string. GetAuthcode and StampToDateTime fill a
 * shop's token fields and expiry times from a JSON token reply.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer.JG {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using ZALLEFEN;
    using ZALLEFEN.Api.Request;
    using ZALLEFEN.Api;
    using Renrafen.ToolBox.Business.IPresenter.Shop;
    using Renrafen.CommonUtil;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using ZALLEFEN.Common;
    using System.Net;
    using System.IO;
    internal static class DefaultJGClientExtendFactory {
        /// <summary>
        /// Static DAO shared by all callers and set lazily by GetShopById; code that uses it
        /// directly must run after a GetShopById call.
        /// </summary>
        private static  Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao;
        private static Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId) {
            if (_shopSetDao == null) {
                _shopSetDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// Returns null when shopId is zero or negative, when the shop is not found, or when its
        /// Sysid is not 43.
        /// </summary>
        public static DefaultJGClientExtend GetJGClient(int shopId, bool isRefrsh) {
            DefaultJGClientExtend jgclient = null;
            if (shopId > 0) {
                Renrafen.ToolBox.DbEntity.Sys_shop shop = GetShopById(shopId);
                // With refresh on, the refresh token stored in Remark is exchanged; an empty
                // returned access token leaves the shop unchanged and the old session is used.
                if (isRefrsh) {
                    string token = string.Empty; ;
                    string err_msg = string.Empty;
                    string r2_token = string.Empty;
                    RefreshToken(shop.Remark, out token, out err_msg, out r2_token);
                    if (!string.IsNullOrEmpty(token)) {
                        if (!string.IsNullOrEmpty(r2_token)) {
                            // The refresh token is replaced only when the reply gave a new one;
                            // otherwise the old one is kept.
                            shop.Remark = r2_token;
                        }
                        shop.Authcode = RijndaelCrypt.EncryptTo(token);
                        // Relies on _shopSetDao having been set by the GetShopById call above; the
                        // shop is re-read after saving so the client uses the stored values.
                        _shopSetDao.InsertOrUpdateShop(shop);
                        shop = GetShopById(shopId);
                    }
                }
                if ((shop != null)&&(shop.Sysid == 43)) {
                    string defaultSeeion = GetSession(shop);
                    jgclient = new DefaultJGClientExtend(JGAppInfo.ReqURL, JGAppInfo.AppKey, JGAppInfo.AppSecret, defaultSeeion);
                }

            }
            return jgclient;
        }
        /// <summary>
        /// Returns null for a null shop or an empty Authcode, otherwise the decrypted Authcode.
        /// </summary>
        private static string GetSession(Renrafen.ToolBox.DbEntity.Sys_shop shop) {
            string session = null;
            if (shop == null) {
                IShopJGPresenter presenter =Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IShopJGPresenter>();
                bool up_flag = presenter.EditShop(shop);
                return session;
            } else if (shop != null && !string.IsNullOrEmpty(shop.Authcode)) {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }

        private static void RefreshToken(string code, out string token, out string errMsg, out string refresh_token) {
            token = string.Empty;
            errMsg = string.Empty;
            refresh_token = string.Empty;
            // The signature covers only the appKey and code pairs; the same values go on the URL
            // as appKey and refreshToken, with sign appended last.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("appKey", "YOUR_APP_KEY");
            dic.Add("code", code);
            string url = @"http://upapi.jingua168.com/tools/user/GetTokenByRefreshToken";
            url = UrlUtil.AddParmToUrl(url, "refreshToken", code);
            url = UrlUtil.AddParmToUrl(url, "appKey", "YOUR_APP_KEY");
            url = UrlUtil.AddParmToUrl(url, "sign", JGParamHelper.GetSign("", dic, "YOUR_SIGN_SECRET"));
            // Any exception is logged, and the outputs keep whatever was set before it, empty by
            // default.
            try {
                string repon = string.Empty;
                repon = doGet(url);
                if (!string.IsNullOrEmpty(repon)) {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(repon);
                    JValue jv = (JValue)jo["ErrorMsg"];
                    if ((jv != null)) {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(jv.Value))) {
                            errMsg = DataConvert.ToString(jv.Value);
                        }
                    }

                    JValue jvrep = (JValue)jo["ResultMsg"];
                    if (jvrep != null) {
                        // ResultMsg carries a JSON string, so it is parsed a second time to reach
                        // AccessToken and RefreshToken.
                        jo = (JObject)JsonConvert.DeserializeObject(DataConvert.ToString(jvrep.Value));
                        JValue access_token = (JValue)jo["AccessToken"];
                        if (access_token != null) {
                            token = DataConvert.ToString(access_token.Value);
                        }
                        jv = (JValue)jo["RefreshToken"];
                        if (jv != null) {
                            refresh_token = DataConvert.ToString(jv.Value);
                        }
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(ex);
            }
            return;
        }

        private static string doGet(string url) {
            try {
                HttpWebRequest myRequest = GetWebRequest(url, "GET");
                myRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the longer one set in GetWebRequest.
                myRequest.Timeout = 15000;
                HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
                string ct = myResponse.CharacterSet;
                // Responses without a charset are decoded as UTF-8.
                if (string.IsNullOrEmpty(ct))
                    ct = "UTF-8";
                System.Text.Encoding myEncoding = System.Text.Encoding.GetEncoding(ct);
                return GetResponseAsString(myResponse, myEncoding);//读返回
            } catch (Exception ex) {
                Log.WriteLog(ex);
                // Any failure yields an empty string, which RefreshToken treats as no reply.
                return "";
            }
        }
        private static HttpWebRequest GetWebRequest(string url, string method) {
            HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;

            return req;
        }

        private static string GetResponseAsString(HttpWebResponse rsp,
            System.Text.Encoding encoding) {
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            // The finally block closes the reader, stream and response whether or not reading
            // succeeds.
            try {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally {
                // 释放资源
                if (reader != null) { reader.Close(); reader.Dispose(); }
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// Returns false and leaves the shop untouched when statusCode is present and not
        /// "0000000"; a missing statusCode counts as success. Each field is set only when its key
        /// exists, and the access token is stored encrypted.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Renrafen.ToolBox.DbEntity.Sys_shop shop) {
            bool result = true;
            JObject jo = (JObject)JsonConvert.DeserializeObject(responseContent);
            JValue jv = (JValue)jo["statusCode"];
            if (jv != null) {
                if (DataConvert.ToString(jv.Value) != "0000000") {
                    result = false;
                }
            }

            if (result) {
                JValue access_token = (JValue)jo["access_token"];
                if (access_token != null) {
                    shop.Authcode = DataConvert.ToString(access_token.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode)) {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                jv = (JValue)jo["access_expires_in"];
                if (jv != null) {
                    shop.R2_expires_in = StampToDateTime(DataConvert.ToString(jv.Value));
                }
                jv = (JValue)jo["refresh_token"];
                if (jv != null) {
                    shop.Remark = DataConvert.ToString(jv.Value);
                }

                jv = (JValue)jo["refresh_expires_in"];
                if (jv != null) {
                    shop.W2_expires_in = StampToDateTime(DataConvert.ToString(jv.Value));
                }
            }
            return result;
        }
        /// <summary>
        /// 将时间戳换成日期
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <returns></returns>
        private static DateTime StampToDateTime(string timeStamp) {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros turns seconds into ticks (10,000,000 per second): "60" becomes
            // 600000000 ticks, one minute after the local-time epoch. A non-numeric string makes
            // long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
