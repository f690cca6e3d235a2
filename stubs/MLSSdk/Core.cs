// Stand-in for the Meilishuo open-platform client SDK (MLSSdk): request and response bases and the client, written from this program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace MLSSdk
{
    /// <summary>请求：接口名和业务参数（不为空的公共属性，按其 JsonProperty 名）</summary>
    public abstract class MRequest<T> where T : MResponse, new()
    {
        /// <summary>接口名</summary>
        public abstract string GetApiName();

        /// <summary>业务参数</summary>
        public IDictionary<string, string> GetParameters()
        {
            var result = new Dictionary<string, string>();
            foreach (PropertyInfo pi in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = pi.GetValue(this, null);
                if (value != null)
                {
                    JsonPropertyAttribute wire = (JsonPropertyAttribute)Attribute.GetCustomAttribute(pi, typeof(JsonPropertyAttribute));
                    result[wire != null ? wire.PropertyName : pi.Name] = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss")
                        : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return result;
        }
    }

    /// <summary>返回状态</summary>
    public class Status
    {
        /// <summary>状态码（10001 为成功）</summary>
        [JsonProperty("code")]
        public string ErrCode { get; set; }

        /// <summary>说明</summary>
        [JsonProperty("msg")]
        public string ErrMsg { get; set; }
    }

    /// <summary>返回结果基类</summary>
    public abstract class MResponse
    {
        [JsonProperty("status")]
        public Status status { get; set; }

        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }
    }

    /// <summary>
    /// 客户端：把请求（method、app_key、access_token、timestamp 与业务参数）以表单 POST 到服务地址（移到市场替身 MarketServer.Url 的
    /// meilishuo/ 下，见 MarketUrl），按 JSON 解析返回；连接或解析失败时返回带状态说明的结果
    /// </summary>
    public class DefaultMLSClient
    {
        private readonly string _serverUrl;
        private readonly string _appKey;

        public DefaultMLSClient(string serverUrl, string appKey)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
        }

        public T Execute<T>(MRequest<T> request, string accessToken) where T : MResponse, new()
        {
            var form = new Dictionary<string, string>(request.GetParameters());
            form["method"] = request.GetApiName();
            form["app_key"] = _appKey ?? string.Empty;
            form["access_token"] = accessToken ?? string.Empty;
            form["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string body = string.Empty;
            T result;
            try
            {
                body = Post(SdkSupport.MarketUrl.Of("meilishuo", _serverUrl), form);
                result = JsonConvert.DeserializeObject<T>(body) ?? new T();
            }
            catch (Exception ex)
            {
                result = new T();
                result.status = new Status { ErrCode = "-1", ErrMsg = ex.Message };
            }
            result.Body = body;
            return result;
        }

        private static string Post(string url, IDictionary<string, string> form)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] data = Encoding.UTF8.GetBytes(string.Join("&", form.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty))));
            using (Stream rs = req.GetRequestStream())
            {
                rs.Write(data, 0, data.Length);
            }
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
