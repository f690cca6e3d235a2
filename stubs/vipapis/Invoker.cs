// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): the gateway call the service clients share, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Galrinia.Sdk.Context;
using Galrinia.Sdk.Exception;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace vipapis
{
    /// <summary>
    /// 网关调用：取当前线程的调用上下文（Factory.GetInstance()），把参数以 JSON 正文 POST 到上下文的网关地址，
    /// 地址带 service、method、version、timestamp、format、appKey、accessToken 与 sign；
    /// sign 为 HMAC-MD5(密钥, 按名排序的“名值” + 正文) 的大写十六进制。
    /// 返回 {"returnCode":"0","result":...} 时给出 result，其余返回码或网络错误抛出 GalriniaException。
    /// </summary>
    internal static class Invoker
    {
        internal static JToken Invoke(string service, string method, string version, JObject args)
        {
            InvocationContext context = Factory.GetInstance();
            string appUrl = context.GetAppURL();
            if (string.IsNullOrEmpty(appUrl))
            {
                throw new GalriniaException("未设置网关地址");
            }
            // the gateway address is moved to the marketplace stand-in (appSettings MarketServer.Url), keeping its path
            appUrl = SdkSupport.MarketUrl.Of("vip", appUrl);
            string body = args.ToString(Formatting.None);
            var query = new Dictionary<string, string>();
            query["service"] = service;
            query["method"] = method;
            query["version"] = version;
            query["timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            query["format"] = "json";
            query["appKey"] = context.GetAppKey() ?? string.Empty;
            if (!string.IsNullOrEmpty(context.GetAccessToken()))
            {
                query["accessToken"] = context.GetAccessToken();
            }
            query["sign"] = Sign(query, body, context.GetAppSecret());
            string url = appUrl + (appUrl.IndexOf('?') >= 0 ? "&" : "?")
                + string.Join("&", query.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value)));

            string responseText;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/json;charset=utf-8";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream rs = req.GetRequestStream())
                {
                    rs.Write(data, 0, data.Length);
                }
                HttpWebResponse resp;
                try
                {
                    resp = (HttpWebResponse)req.GetResponse();
                }
                catch (WebException e)
                {
                    resp = e.Response as HttpWebResponse;
                    if (resp == null)
                    {
                        throw;
                    }
                }
                using (resp)
                using (var reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    responseText = reader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                throw new GalriniaException("network-error", e.Message);
            }

            JObject json;
            try
            {
                json = JObject.Parse(responseText);
            }
            catch (JsonException e)
            {
                throw new GalriniaException("invalid-response", e.Message);
            }
            string returnCode = (string)json["returnCode"];
            if (returnCode != "0")
            {
                throw new GalriniaException(returnCode, (string)json["returnMessage"]);
            }
            return json["result"];
        }

        /// <summary>结果转为指定类型；没有结果时为 null</summary>
        internal static T ToResult<T>(JToken result) where T : class
        {
            return result == null || result.Type == JTokenType.Null ? null : result.ToObject<T>();
        }

        private static string Sign(IDictionary<string, string> query, string body, string secret)
        {
            var src = new StringBuilder();
            foreach (string key in query.Keys.OrderBy(k => k, StringComparer.Ordinal))
            {
                src.Append(key).Append(query[key]);
            }
            src.Append(body);
            using (var hmac = new HMACMD5(Encoding.UTF8.GetBytes(secret ?? string.Empty)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(src.ToString()));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }
    }
}
