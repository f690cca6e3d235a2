/*
 * Client for the gateway: Execute turns a request object into a signed form POST and parses the
 * JSON reply into the request's response type. Business parameters lose their nulls and are
 * serialized to JSON as the body field. That field joins the app id, secret, command name, a fresh
 * ticket and a timestamp, and ELMUtil signs the whole set. The secret is then removed, BuildQuery
 * URL-encodes the rest, and sendByPost posts it and reshapes the reply before ELMParser reads it.
 */
using System;
using System.Net;
using System.Web;
using System.Text;
using System.Net.Security;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Collections;
using ELMSDK.Common;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Newtonsoft.Json;

namespace ELMSDK
{
    public class ELMClient
    {
        public const string FORMAT_XML = "json";

        private string format = "json";

        private string serverUrl = "https://api-be.ele.me/";

        //固定参数
        private string timestamp = "";
        private string version = "3";
        private string encrypt = "aes";
        private Guid ticket = Guid.NewGuid();
        private string app_id = "";
        private string app_secret = "";
        private string access_token = "";

        /// <summary>
        /// 初始化一个ELMClient实例
        /// </summary>
        /// <param name="_serverUrl">服务网关URL</param>
        /// <param name="_app_id">AppKey</param>
        /// <param name="_app_secret">AppSecret</param>
        public ELMClient(string _serverUrl, string _app_id, string _app_secret)
        {
            // The given URL is passed through SdkSupport.MarketUrl.Of, and that result is the
            // address Execute posts to.
            serverUrl = SdkSupport.MarketUrl.Of("eleme", _serverUrl);
            app_id = _app_id;
            app_secret = _app_secret;
        }
        /// <summary>
        /// 初始化一个ELMClient实例
        /// </summary>
        /// <param name="_serverUrl">服务网关URL</param>
        /// <param name="_app_id">AppKey</param>
        /// <param name="_app_secret">AppSecret</param>
        /// <param name="_format">消息格式</param>
        public ELMClient(string _serverUrl, string _app_id, string _app_secret, string _format)
            : this(_serverUrl, _app_id, _app_secret)

        {
            this.format = _format;
        }

        public T Execute<T>(IELMRequest<T> request) where T : ELMResponse
        {
            // This instance is created before the try block, so T needs a public parameterless
            // constructor; without one, the exception leaves Execute instead of being written into
            // Body.
            T rsp = (T)Activator.CreateInstance(typeof(T));
            string respStr = string.Empty;
            try
            {
                IDictionary<string, object> paramsDict = request.GetParameters();
                // Null parameters are dropped so they never reach the JSON body, while empty
                // strings stay.
                Dictionary<string, object> param_ignore_null = IgnoreNullParams(paramsDict);
                // The whole business payload travels as one JSON string in the body field, and
                // nested objects become nested JSON.
                string bizParam = JsonConvert.SerializeObject(param_ignore_null);
                string timestamp = GetTimeStamp();
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("source", app_id);
                dict.Add("secret", app_secret);
                dict.Add("cmd", request.GetApiName());
                // Each call gets a new uppercase GUID as its ticket.
                dict.Add("ticket", Guid.NewGuid().ToString().ToUpper());
                dict.Add("encrypt", encrypt);
                dict.Add("body", bizParam);
                dict.Add("version", version);
                dict.Add("timestamp", timestamp);

                // The signing call also adds access_token to dict, so that entry is posted along
                // with the others.
                string sign = ELMUtil.getSignature(dict);
                dict.Add("sign", sign);
                // Removing the secret after signing keeps it out of the posted form, while the
                // sign still covers it.
                dict.Remove("secret");
                // sendByPost returns an empty string instead of throwing when the request fails
                // before the reply is read, so such failures reach the parser rather than the
                // catch block.
                respStr = sendByPost(serverUrl, dict);

                IELMParser parser = new ELMParser();
                rsp = parser.ParseToJson<T>(respStr);
                // When the parser yields null, Body is not set and null is returned.
                if (rsp != null)
                    rsp.Body = respStr;

            }
            catch (Exception ex)
            {
                if (rsp == null)
                {
                    rsp = (T)Activator.CreateInstance(typeof(T));
                }
                // Errors are reported in Body rather than thrown, added after any text Body
                // already holds.
                rsp.Body = rsp.Body + String.Format("接口请求出错,错误信息:{0}", ex.Message);
            }
            return rsp;
        }


        /// <summary>
        /// 获取秒级时间戳
        /// </summary>
        /// <returns></returns>
        private static String GetTimeStamp()
        {
            // Whole seconds since 1970-01-01 UTC, rounded by Convert.ToInt64, so 1.6 seconds gives
            // "2".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }


        /// <summary>
        /// 忽略空参
        /// </summary>
        /// <param name="paramsDic"></param>
        /// <returns></returns>
        public Dictionary<string, object> IgnoreNullParams(IDictionary<string, object> paramsDic)
        {
            // Builds a new dictionary and leaves the input unchanged: {a:null, b:""} gives {b:""}.
            // A null input throws in the foreach.
            var param_ignore_null = new Dictionary<string, object>();
            foreach (var item in paramsDic)
            {
                if (item.Value != null)
                {
                    param_ignore_null.Add(item.Key, item.Value);
                }
            }
            return param_ignore_null;
        }
        /// <summary>
        /// 参数排序
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="app_id"></param>
        /// <param name="param"></param>
        /// <param name="isSign"></param>
        /// <returns></returns>
        public string SortParam(string timestamp, string app_id, IDictionary<string, object> param, bool isSign)
        {
            // Keys are sorted with the default comparer and joined as key=value with '&', skipping
            // empty names or values: {b:2, a:1, c:""} gives "a=1&b=2". A null value throws at
            // ToString.
            IDictionary<string, object> values = new SortedDictionary<string, object>(param);

            IEnumerator<KeyValuePair<string, object>> ie = values.GetEnumerator();

            StringBuilder query = new StringBuilder();

            while (ie.MoveNext())
            {
                KeyValuePair<string, object> pair = ie.Current;

                String name = pair.Key;
                object value = ie.Current.Value;

                if (!String.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value.ToString()))
                {
                    query.Append(name).Append("=").Append(value).Append("&");
                }
            }

            return query.ToString().TrimEnd('&');

        }

        /// <summary>
        /// 创建签名方法--MD5
        /// </summary>
        /// <param name="requestUrl"></param>
        /// <returns></returns>
        public string createSign(string requestUrl)
        {
            // The app secret is appended before hashing, so the sign depends on both the text and
            // the secret.
            requestUrl += app_secret;

            //定义加密方式为MD5 创建加密服务提供者实例

            MD5 md5 = MD5.Create();

            //将URL进行字符串拼接

            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(requestUrl));

            StringBuilder sign = new StringBuilder();

            foreach (var item in bytes)
            {
                // A single-digit hex byte gets a leading zero, so 0x05 prints "05" and the MD5
                // sign is 32 lowercase characters.
                string hex_sign = item.ToString("x");
                if (hex_sign.Length == 1)
                {
                    sign.Append("0");
                }
                sign.Append(hex_sign);
            }

            return sign.ToString();

        }

        private string sendByGet(string url, IDictionary<string, string> formDataDict)
        {
            string jason = "";
            try
            {
                WebRequest webReq = GetWebRequest(url, "GET");
                webReq.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the longer one set by GetWebRequest.
                webReq.Timeout = 15000;
                HttpWebResponse rsp = (HttpWebResponse)webReq.GetResponse();
                string encoding = rsp.CharacterSet;
                // When the reply names no charset, it is decoded as UTF-8.
                if (string.IsNullOrEmpty(encoding))
                    encoding = "UTF-8";
                Encoding encode = Encoding.GetEncoding(encoding);
                return GetResponseAsString(rsp, encode);
            }
            catch (Exception ex)
            {
                // A failure comes back as JSON-shaped text holding the exception message and code
                // "100" instead of an exception.
                jason = "{\"message\":'" + ex.Message + "',\"code\":\"100\"}";
            }
            return jason;

        }
        private string sendByPost(string url, IDictionary<string, object> parameters)
        {
            string jason = "";
            try
            {
                ELMUtil.SetCertificatePolicy();
                WebRequest webReq = GetWebRequest(url, "POST");
                byte[] dataBytes = null;
                webReq.ContentType = "application/x-www-form-urlencoded;charset=utf-8";


                string query = ELMClient.BuildQuery(parameters);
                dataBytes = Encoding.UTF8.GetBytes(query);
                // The body must be written and its stream closed before GetResponse, which sends
                // the request.
                Stream reqStream = webReq.GetRequestStream();
                reqStream.Write(dataBytes, 0, dataBytes.Length);
                reqStream.Close();
                reqStream.Dispose();


                HttpWebResponse rsp = (HttpWebResponse)webReq.GetResponse();
                string encoding = rsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                    encoding = "UTF-8";
                Encoding encode = Encoding.GetEncoding(encoding);
                jason = GetResponseAsString(rsp, encode);
                // Unescape plus the brace replacements turn objects that the reply carries as
                // quoted strings into inline objects. For example, "body":"{\"errno\":0}" becomes
                // "body":{"errno":0}, so the typed Body classes can bind. Escaped newlines become
                // real ones and are then removed.
                jason = Regex.Unescape(jason);
                jason = jason.Replace("\"{", "{").Replace("}\"", "}").Replace("\n", "");

            }
            catch (Exception)
            {
            }
            // On failure the text built so far is returned: empty if the request or the read
            // failed, or the raw reply if Unescape threw.
            return jason;

        }

        /// <summary>
        /// Posts the same way as sendByPost but returns the reply text as decoded, without
        /// unescaping or brace replacements; a failure likewise yields an empty string.
        /// </summary>
        private string sendByPostRALLENEX(string url, IDictionary<string, object> parameters)
        {
            string jason = "";
            try
            {
                ELMUtil.SetCertificatePolicy();
                WebRequest webReq = GetWebRequest(url, "POST");
                byte[] dataBytes = null;
                webReq.ContentType = "application/x-www-form-urlencoded;charset=utf-8";


                string query = ELMClient.BuildQuery(parameters);
                dataBytes = Encoding.UTF8.GetBytes(query);
                Stream reqStream = webReq.GetRequestStream();
                reqStream.Write(dataBytes, 0, dataBytes.Length);
                reqStream.Close();
                reqStream.Dispose();


                HttpWebResponse rsp = (HttpWebResponse)webReq.GetResponse();
                string encoding = rsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                    encoding = "UTF-8";
                Encoding encode = Encoding.GetEncoding(encoding);
                jason = GetResponseAsString(rsp, encode);
            }
            catch (Exception)
            {
            }
            return jason;

        }
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            // WebRequest.Create picks the request class by URL scheme, so only http and https URLs
            // pass the cast to HttpWebRequest.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 550000;
            return req;

        }
        /// <summary>
        /// Reads the whole reply with the given encoding and closes the reader, stream and response
        /// in finally, even when reading throws, so the response must not be used after this call.
        /// </summary>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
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
                if (rsp != null) { rsp.Close(); }
            }
        }

        /// <summary>
        /// 组装普通文本请求参数。
        /// </summary>
        /// <param name="parameters">Key-Value形式请求参数字典</param>
        /// <returns>URL编码后的请求数据</returns>
        public static string BuildQuery(IDictionary<string, object> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return "";
            }

            StringBuilder query = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, object>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                // Convert.ToString turns null into an empty string, so the check below skips null
                // values along with empty ones. Pairs keep the dictionary's enumeration order and
                // are not sorted.
                string value = Convert.ToString(dem.Current.Value);
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // The '&' goes before every pair except the first, so the query has no leading
                    // or trailing separator.
                    if (hasParam)
                    {
                        query.Append("&");
                    }

                    query.Append(name);
                    query.Append("=");

                    // 对参数值进行urlEncode，并按UTF-8编码
                    string encodedValue = null;

                    #region
                    try
                    {
                        // UrlEncode writes spaces as '+' and other reserved bytes as %xx, so {a:"x
                        // y", b:""} gives "a=x+y". Uri.EscapeDataString is the fallback and writes
                        // a space as %20.
                        encodedValue = HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch { encodedValue = Uri.EscapeDataString(value); }
                    #endregion

                    query.Append(encodedValue);
                    hasParam = true;
                }
            }

            return query.ToString();
        }


    }

}
