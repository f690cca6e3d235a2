/*
 * Has Taobao or Tmall data encrypted or decrypted by a remote relay: it looks up the shop, builds
 * a hex-encoded session with a time-based password appended, and passes both with the data in the
 * query string of an HTTPS POST. Data already in the wanted state is returned as is, and an empty
 * session, error reply or exception also returns the input unchanged. Post_Http does the HTTP
 * exchange, and the DAO is cached in a static field.
 */
using System;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Top.Api.Util;
using Top.Api.Security;
using Renrafen.ToolBox.Common.ToolServer.Security;
using Renrafen.ToolBox.DbEntity;
using Top.Api;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    public class DefaultTaobaoSecurityExtendFactory
    {
        /// <summary>
        /// Set from ObjectGetter on the first lookup and reused by all later calls.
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

        public static string GetOrSetSecurityClient(int shopId, string securityType, string method, string dataStr)
        {
            // Computed once per call, then sent both inside the session and as its own query
            // parameter.
            string sszgpassword = GetSszgpassword();

            string session = string.Empty;
            string appKey = "YOUR_APP_KEY";
            int sysId = 0;
            // Session stays empty, and the call ends with a log, unless shopId is positive and the
            // shop is found with Sysid 淘宝 or 天猫; a non-empty shop Appkey replaces the default key.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && (shop.Sysid == (int)SysType.淘宝 || shop.Sysid == (int)SysType.天猫))
                {

                    sysId = shop.Sysid;
                    session = GetSession(shop, false, false, sszgpassword);
                    if (!string.IsNullOrEmpty(shop.Appkey))
                    {
                        appKey = shop.Appkey;
                    }
                }
            }

            if (!string.IsNullOrEmpty(session))
            {
                string requestUrl = string.Empty;
                try
                {
                    // Skips the relay when it would change nothing: "decrypt" on data
                    // SecurityClient does not see as encrypted, or any other method on data it
                    // already sees as encrypted.
                    if (method == "decrypt")
                    {
                        if (!SecurityClient.IsEncryptData(dataStr, securityType))
                        {
                            return dataStr;
                        }
                    }
                    else
                    {
                        if (SecurityClient.IsEncryptData(dataStr, securityType))
                        {
                            return dataStr;
                        }
                    }

                    //通过转接去获取加密后的字符串或解密后的字符串
                    requestUrl = "https://crypto.vendor.example/Handlers/DecryptOrEncryptStr.ashx?method=" + method +
                        "&securityType=" + securityType + "&dataStr=" +
                        CommonUtil.Base16.Byte2HEX(Encoding.UTF8.GetBytes(dataStr)) + "&sszgpassword=" + sszgpassword +
                        "&session=" + session + "&sysId=" + sysId + "&appkey=" + appKey;
                    // dataStr travels as the hex of its UTF-8 bytes; the POST body is empty and
                    // the timeout is 50000 ms.
                    string jsonStr = Post_Http(requestUrl, 50000, "");
                    if (string.IsNullOrEmpty(jsonStr))
                    {
                        return dataStr;
                    }

                    // The reply must be a JSON object with Code and Value; anything else, such as
                    // "-1", throws here or below and lands in the catch, which returns dataStr.
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(jsonStr);
                    JValue jv_code = (JValue)jobj["Code"];
                    string code = CommonUtil.DataConvert.ToString(jv_code.Value);

                    JValue jv_value = (JValue)jobj["Value"];
                    string value = CommonUtil.DataConvert.ToString(jv_value.Value);
                    // Any code containing "100", e.g. "100" or "1001", counts as an error: Value
                    // is logged as the reason and dataStr returned.
                    if (code.Contains("100"))
                    {
                        CommonUtil.Log.WriteLog("通过转接加解密数据出错,原因:" + value);
                        return dataStr;
                    }
                    else
                    {
                        return value;
                    }
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog("通过转接加解密数据出错", ex);
                    // Logs the URL only up to "&sszgpassword=", leaving the password, session,
                    // sysId and appkey out of the log.
                    CommonUtil.Log.WriteLog(requestUrl.Split(new string[] { "&sszgpassword=" }, StringSplitOptions.None)[0]);
                }

                return dataStr;
            }
            else
            {
                CommonUtil.Log.WriteLog("session为空");
                return dataStr;
            }
        }

        /// <summary>
        /// Posts parames as a UTF-8 text/plain body and returns the response lines joined with no
        /// separators, since ReadLine drops line ends; any exception returns "-1". timeout is in
        /// milliseconds, and each call resets the process-wide certificate callback.
        /// </summary>
        public static string Post_Http(string a_strUrl, int timeout, string parames)
        {
            string strResponseValue = "";
            HttpWebRequest myReq = null;
            HttpWebResponse HttpWResp = null;
            Stream myStream = null;
            StreamReader loResponseStream = null;
            try
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback
                    = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);

                String szParam = parames;
                byte[] postData = Encoding.UTF8.GetBytes(szParam);

                myReq = (HttpWebRequest)WebRequest.Create(a_strUrl);
                myReq.Method = "POST";
                myReq.ContentType = "text/plain";
                myReq.ContentLength = postData.Length;
                myReq.Timeout = timeout;
                using (Stream stream = myReq.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                }

                HttpWResp = (HttpWebResponse)myReq.GetResponse();
                myStream = HttpWResp.GetResponseStream();
                loResponseStream = new StreamReader(myStream, Encoding.UTF8);
                StringBuilder sb = new StringBuilder();
                while (-1 != loResponseStream.Peek())
                {
                    sb.Append(loResponseStream.ReadLine());
                }
                strResponseValue = sb.ToString();
            }
            catch (Exception)
            {
                return "-1";
            }
            if (myReq != null)
                myReq.Abort();
            if (HttpWResp != null)
                HttpWResp.Close();
            if (myStream != null)
                myStream.Close();
            if (loResponseStream != null)
                loResponseStream.Close();
            return strResponseValue;
        }

        /// <summary>
        /// Accepts a server certificate only when no SSL policy errors were found.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Appends the minutes since midnight of TaobaoTime to a fixed prefix; e.g. 08:30:15 gives
        /// 510.25, so the prefix plus "510.25", formatted per current culture.
        /// </summary>
        private static string GetSszgpassword()
        {
            string sszgpassword = "YOUR_PASSWORD_PREFIX";

            string dateTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime baseTime = DateTime.Parse(dateTime);
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(baseTime);
            return sszgpassword + ts.TotalMinutes.ToString();
        }

        /// <summary>
        /// Like GetSession, but uses the default TopContext lookup and appends mac instead of a
        /// password.
        /// </summary>
        private static string GetAliSession(Sys_shop shop, string mac)
        {
            string session = null;
            if (shop != null)
            {
                TopContext topContext = TopContexGetter.GetTopContext(shop);
                if (topContext != null)
                {
                    session = topContext.SessionKey;
                }
            }
            session += mac;
            session = CommonUtil.Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            return session;
        }

        /// <summary>
        /// A null session plus psw concatenates to psw alone, so without a TopContext the result is
        /// the hex of psw; otherwise it is the hex of the UTF-8 bytes of SessionKey followed by
        /// psw.
        /// </summary>
        private static string GetSession(Sys_shop shop, bool needR2Right, bool needW2Right, string psw)
        {
            string session = null;
            if (shop != null)
            {
                TopContext topContext = TopContexGetter.GetTopContext(shop, needR2Right, needW2Right);
                if (topContext != null)
                {
                    session = topContext.SessionKey;
                }
            }
            session += psw;
            session = CommonUtil.Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            return session;
        }
    }
}
