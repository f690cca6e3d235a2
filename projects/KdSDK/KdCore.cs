using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using KD.Api.Request;
using KD.Api.Response;
using Newtonsoft.Json;

namespace KD.Api.Request
{
    /// <summary>
    /// 请求接口：GetApiName 给出 HTTP 方法（GET 或 POST），GetParameters 给出表单参数。
    /// </summary>
    public interface IKdRequest<T> where T : KdResponse
    {
        string GetApiName();

        IDictionary<string, string> GetParameters();
    }
}

namespace KD.Api.Response
{
    /// <summary>
    /// 响应的基类：出错时带错误码与说明，body 为原文。
    /// </summary>
    public abstract class KdResponse
    {
        public string ErrCode { get; set; }

        public string ErrMessage { get; set; }

        public string Success { get; set; }

        [JsonIgnore]
        public string body { get; set; }
    }
}

namespace KD.Api
{
    /// <summary>
    /// 参数字典：值按文本保存，空值不加入。
    /// </summary>
    public class KdDictionary : Dictionary<string, string>
    {
        public void Add(string key, object value)
        {
            string strValue = value == null ? null
                : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss")
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(strValue))
            {
                base[key] = strValue;
            }
        }
    }

    /// <summary>
    /// 客户端：按请求给出的方法（GET/POST）把参数发往服务地址，JSON 响应用 Json.NET 读取。
    /// 服务地址换到本机的市场替身（MarketServer.Url + "kdniao" + 原路径），本机地址不变。
    /// </summary>
    public class KdClient
    {
        private readonly string serverUrl;

        public KdClient(string serverUrl) : this(serverUrl, "json")
        {
        }

        /// <summary>
        /// format：响应格式，本客户端只读 json
        /// </summary>
        public KdClient(string serverUrl, string format) : this(serverUrl, format, "kdniao")
        {
        }

        /// <summary>
        /// platform：市场替身上的平台名（路径第一段）
        /// </summary>
        protected KdClient(string serverUrl, string format, string platform)
        {
            this.serverUrl = SdkSupport.MarketUrl.Of(platform, serverUrl);
        }

        public T Execute<T>(IKdRequest<T> request) where T : KdResponse
        {
            string query = BuildQuery(request.GetParameters());
            HttpWebRequest req;
            if ("GET".Equals(request.GetApiName(), StringComparison.OrdinalIgnoreCase))
            {
                req = (HttpWebRequest)WebRequest.Create(serverUrl + (serverUrl.Contains("?") ? "&" : "?") + query);
                req.Method = "GET";
            }
            else
            {
                req = (HttpWebRequest)WebRequest.Create(serverUrl);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                byte[] data = Encoding.UTF8.GetBytes(query);
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            req.Timeout = 100000;

            string body;
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            T result = string.IsNullOrEmpty(body) ? null : JsonConvert.DeserializeObject<T>(body);
            if (result == null)
            {
                result = Activator.CreateInstance<T>();
            }
            result.body = body;
            return result;
        }

        /// <summary>
        /// 数据签名：Base64(MD5(内容 + AppKey) 的小写十六进制文本)。
        /// </summary>
        public static string Encrypt(string content, string keyValue, string charset)
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes((content ?? string.Empty) + keyValue));
                StringBuilder hex = new StringBuilder();
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return Convert.ToBase64String(encoding.GetBytes(hex.ToString()));
            }
        }

        /// <summary>
        /// 参数已按需要编码（如 RequestData），这里原样拼接。
        /// </summary>
        private static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> kv in parameters)
                {
                    if (query.Length > 0)
                    {
                        query.Append("&");
                    }
                    query.Append(kv.Key).Append("=").Append(kv.Value);
                }
            }
            return query.ToString();
        }
    }
}
