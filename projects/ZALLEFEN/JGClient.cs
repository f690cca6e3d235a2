using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using ZALLEFEN.Api.Request;
using ZALLEFEN.Api.Response;
using ZALLEFEN.Common;

namespace ZALLEFEN.Api.Request
{
    /// <summary>
    /// 请求接口：接口路径与业务参数。
    /// </summary>
    public interface IJGRequest<T> where T : JGResponse
    {
        string GetApiName();

        IDictionary<string, string> GetParameters();
    }
}

namespace ZALLEFEN.Api.Response
{
    /// <summary>
    /// 响应基类；body 为接口返回的原文。
    /// </summary>
    public abstract class JGResponse
    {
        [JsonProperty("ErrorMsg")]
        public string ErrorMsg { get; set; }

        [JsonIgnore]
        public string body { get; set; }
    }
}

namespace ZALLEFEN.Common
{
    /// <summary>
    /// 参数签名。
    /// </summary>
    public static class JGParamHelper
    {
        /// <summary>
        /// 签名：MD5(密钥 + body + 按名称排序的 "名称值" 串 + 密钥)，大写十六进制；值为空的参数不参与。
        /// </summary>
        public static string GetSign(string body, Dictionary<string, string> parameters, string secret)
        {
            List<string> keys = new List<string>(parameters.Keys);
            keys.Sort(StringComparer.Ordinal);
            StringBuilder src = new StringBuilder(secret);
            src.Append(body);
            foreach (string key in keys)
            {
                if (!string.IsNullOrEmpty(parameters[key]))
                {
                    src.Append(key).Append(parameters[key]);
                }
            }
            src.Append(secret);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(src.ToString()));
                StringBuilder sign = new StringBuilder();
                foreach (byte b in hash)
                {
                    sign.Append(b.ToString("X2"));
                }
                return sign.ToString();
            }
        }
    }
}

namespace ZALLEFEN.Api
{
    /// <summary>
    /// 接口客户端：GET 请求 ServerUrl + 接口路径，带 appKey、accessToken、timestamp 与 sign，解释 JSON 响应。
    /// </summary>
    public class JGClient
    {
        public JGClient()
        {
        }

        public JGClient(string serverUrl, string appKey, string appSecret)
        {
            this.ServerUrl = serverUrl;
            this.AppKey = appKey;
            this.AppSecret = appSecret;
        }

        public string ServerUrl { get; set; }

        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        public T Execute<T>(IJGRequest<T> request, string accessToken) where T : JGResponse
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            IDictionary<string, string> bizParams = request.GetParameters();
            if (bizParams != null)
            {
                foreach (KeyValuePair<string, string> kv in bizParams)
                {
                    parameters[kv.Key] = kv.Value;
                }
            }
            parameters["appKey"] = AppKey;
            parameters["accessToken"] = accessToken;
            parameters["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            parameters["sign"] = JGParamHelper.GetSign(string.Empty, parameters, AppSecret);

            StringBuilder url = new StringBuilder((ServerUrl ?? string.Empty).TrimEnd('/') + "/" + request.GetApiName().TrimStart('/'));
            char separator = url.ToString().Contains("?") ? '&' : '?';
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                if (!string.IsNullOrEmpty(kv.Value))
                {
                    url.Append(separator).Append(kv.Key).Append('=').Append(Uri.EscapeDataString(kv.Value));
                    separator = '&';
                }
            }

            string body;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url.ToString());
            req.Method = "GET";
            req.Timeout = 100000;
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            T result = JsonConvert.DeserializeObject<T>(body) ?? Activator.CreateInstance<T>();
            result.body = body;
            return result;
        }
    }
}
