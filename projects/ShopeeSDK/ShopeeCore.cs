using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ShopeeSDK.Parser;
using ShopeeSDK.Request;
using ShopeeSDK.Response;
using SdkSupport;

namespace ShopeeSDK.Request
{
    /// <summary>
    /// 请求接口：API 路径、完整地址与业务参数。
    /// </summary>
    public interface IShopeeRequest<T> where T : ShopeeResponse
    {
        string GetApiName();

        string GetApiUrl();

        IDictionary<string, string> GetParameters();
    }
}

namespace ShopeeSDK.Response
{
    /// <summary>
    /// 响应的基类：Body 为原文，出错时 errorResponse 带错误码与说明。
    /// </summary>
    public abstract class ShopeeResponse
    {
        [JsonIgnore]
        public string Body { get; set; }

        [JsonIgnore]
        public errorResponse errorResponse { get; set; }
    }
}

namespace ShopeeSDK.Parser
{
    /// <summary>
    /// JSON 响应解释器：带 error 字段的响应放入 errorResponse（error 为错误码，msg 为说明）。
    /// </summary>
    public class ShopeeParser : IShopeeParser
    {
        public T ParseToXml<T>(string responseResult) where T : ShopeeResponse
        {
            throw new NotSupportedException("接口只返回 JSON。");
        }

        public T ParseToJson<T>(string responseResult) where T : ShopeeResponse
        {
            T rsp = null;
            JObject json = null;
            try
            {
                json = JObject.Parse(responseResult);
                rsp = json.ToObject<T>();
            }
            catch (JsonException)
            {
                rsp = null;
            }
            if (rsp == null)
            {
                rsp = Activator.CreateInstance<T>();
            }
            if (json != null && json["error"] != null && !string.IsNullOrEmpty((string)json["error"]))
            {
                rsp.errorResponse = new errorResponse { error_code = (string)json["error"], error_msg = (string)json["msg"] };
            }
            rsp.Body = responseResult;
            return rsp;
        }
    }
}

namespace ShopeeSDK
{
    /// <summary>
    /// 客户端：业务参数加 partner_id、shopid、timestamp 组成 JSON 正文 POST 到请求的地址
    /// （没有完整地址时为服务地址 + API 路径；平台地址换成 MarketUrl 的本机替身地址），Authorization 头为 HMAC-SHA256(地址|正文, 密钥) 的十六进制。
    /// </summary>
    public class ShopeeClient
    {
        private readonly string serverUrl;
        private readonly string partnerId;
        private readonly string secretKey;
        private readonly string shopId;

        public ShopeeClient(string serverUrl, string partnerId, string secretKey, string shopId)
        {
            this.serverUrl = serverUrl;
            this.partnerId = partnerId;
            this.secretKey = secretKey;
            this.shopId = shopId;
        }

        public ShopeeClient(string serverUrl, string partnerId, string secretKey, string shopId, string format)
            : this(serverUrl, partnerId, secretKey, shopId)
        {
        }

        public T Execute<T>(IShopeeRequest<T> request) where T : ShopeeResponse
        {
            return Execute(request, shopId);
        }

        public T Execute<T>(IShopeeRequest<T> request, string session) where T : ShopeeResponse
        {
            JObject content = new JObject();
            IDictionary<string, string> parameters = request.GetParameters();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> kv in parameters)
                {
                    if (kv.Value != null)
                    {
                        long number;
                        content[kv.Key] = long.TryParse(kv.Value, out number) ? (JToken)number : kv.Value;
                    }
                }
            }
            long partner;
            long shop;
            content["partner_id"] = long.TryParse(partnerId, out partner) ? (JToken)partner : partnerId;
            content["shopid"] = long.TryParse(session, out shop) ? (JToken)shop : session;
            content["timestamp"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            string body = content.ToString(Formatting.None);

            string url = request.GetApiUrl();
            if (string.IsNullOrEmpty(url))
            {
                url = (serverUrl ?? string.Empty).TrimEnd('/') + request.GetApiName();
            }
            url = MarketUrl.Of("xp", url);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = 100000;
            req.ContentType = "application/json";
            req.Headers["Authorization"] = Sign(url + "|" + body, secretKey);
            byte[] data = Encoding.UTF8.GetBytes(body);
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            string result = FormPost.Read(req);
            return new ShopeeParser().ParseToJson<T>(result);
        }

        /// <summary>
        /// 执行请求，网络出错时重试；session 为空时取构造时的店铺 ID，
        /// 重试次数取派生类的 RetryNum（至少 1 次）。
        /// </summary>
        public T ExecuteWithRetryTime<T>(IShopeeRequest<T> request, string session, int retryTime) where T : ShopeeResponse
        {
            if (session == null)
            {
                session = shopId;
            }
            PropertyInfo property = GetType().GetProperty("RetryNum", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            object retryNum = property == null ? null : property.GetValue(this, null);
            int maxRetry = retryNum is int && (int)retryNum > 0 ? (int)retryNum : 1;
            try
            {
                return Execute(request, session);
            }
            catch (WebException)
            {
                if (retryTime + 1 >= maxRetry)
                {
                    throw;
                }
                return ExecuteWithRetryTime(request, session, retryTime + 1);
            }
        }

        private static string Sign(string baseString, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(baseString));
                StringBuilder hex = new StringBuilder();
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
