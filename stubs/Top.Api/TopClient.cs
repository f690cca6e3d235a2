// Stand-in for the Taobao open-platform client SDK (Top.Api): client, request and response bases, written from this program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Top.Api
{
    /// <summary>
    /// 开放平台接口返回结果的基类；出错时 ErrCode/SubErrCode 有值
    /// </summary>
    public abstract class TopResponse
    {
        /// <summary>错误码</summary>
        [JsonProperty("code")]
        public string ErrCode { get; set; }

        /// <summary>错误信息</summary>
        [JsonProperty("msg")]
        public string ErrMsg { get; set; }

        /// <summary>子错误码</summary>
        [JsonProperty("sub_code")]
        public string SubErrCode { get; set; }

        /// <summary>子错误信息</summary>
        [JsonProperty("sub_msg")]
        public string SubErrMsg { get; set; }

        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>是否出错</summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(this.ErrCode) || !string.IsNullOrEmpty(this.SubErrCode); }
        }
    }

    /// <summary>
    /// 开放平台请求
    /// </summary>
    public interface ITopRequest<out T> where T : TopResponse
    {
        /// <summary>接口名称，如 taobao.trades.sold.get</summary>
        string GetApiName();

        /// <summary>业务参数</summary>
        IDictionary<string, string> GetParameters();
    }

    /// <summary>
    /// 请求基类：接口名由类名得出（ItemSellerGetRequest → taobao.item.seller.get），
    /// 业务参数取自不为空的公共属性（PageNo → page_no）
    /// </summary>
    public abstract class BaseTopRequest<T> : ITopRequest<T> where T : TopResponse
    {
        private static readonly string[] OwnPrefixes = { "Tmall", "Cainiao", "Alibaba" };

        /// <summary>接口名称</summary>
        public virtual string GetApiName()
        {
            string name = this.GetType().Name;
            if (name.EndsWith("Request"))
            {
                name = name.Substring(0, name.Length - "Request".Length);
            }
            string[] words = SplitWords(name);
            bool own = OwnPrefixes.Contains(words[0]);
            return (own ? string.Empty : "taobao.") + string.Join(".", words).ToLowerInvariant();
        }

        /// <summary>业务参数</summary>
        public virtual IDictionary<string, string> GetParameters()
        {
            var result = new Dictionary<string, string>();
            foreach (PropertyInfo pi in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = pi.GetValue(this, null);
                if (value == null)
                {
                    continue;
                }
                string text;
                if (value is DateTime)
                {
                    text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (value is bool)
                {
                    text = (bool)value ? "true" : "false";
                }
                else if (value is string || value.GetType().IsPrimitive || value is decimal)
                {
                    text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    text = JsonConvert.SerializeObject(value);
                }
                result[string.Join("_", SplitWords(pi.Name)).ToLowerInvariant()] = text;
            }
            return result;
        }

        private static string[] SplitWords(string name)
        {
            return System.Text.RegularExpressions.Regex.Matches(name, "[A-Z]+(?![a-z])|[A-Z]?[a-z0-9]+")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).ToArray();
        }
    }

    /// <summary>
    /// 开放平台客户端
    /// </summary>
    public interface ITopClient
    {
        /// <summary>执行不需要授权的请求</summary>
        T Execute<T>(ITopRequest<T> request) where T : TopResponse;

        /// <summary>以授权会话执行请求</summary>
        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }

    /// <summary>
    /// 默认客户端：把请求以表单 POST 到 serverUrl（md5 签名；地址移到市场替身 MarketServer.Url 的 taobao/ 下，见 MarketUrl），按 JSON 解析返回；
    /// 连接失败时返回带 ErrCode 的结果，不抛出异常
    /// </summary>
    public class DefaultTopClient : ITopClient
    {
        private readonly string _serverUrl;
        private readonly string _appKey;
        private readonly string _appSecret;
        private readonly string _format;

        /// <summary>构造</summary>
        public DefaultTopClient(string serverUrl, string appKey, string appSecret)
            : this(serverUrl, appKey, appSecret, null, "json")
        {
        }

        /// <summary>构造（带转发服务的口令）</summary>
        public DefaultTopClient(string serverUrl, string appKey, string appSecret, string renrafenPassword)
            : this(serverUrl, appKey, appSecret, renrafenPassword, "json")
        {
        }

        /// <summary>构造（带转发服务的口令和返回格式）</summary>
        public DefaultTopClient(string serverUrl, string appKey, string appSecret, string renrafenPassword, string format)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
            _appSecret = appSecret ?? string.Empty;
            _format = string.IsNullOrEmpty(format) ? "json" : format;
            this.RenrafenPassword = renrafenPassword;
            this.Timeout = 20000;
        }

        /// <summary>转发服务的口令</summary>
        public string RenrafenPassword { get; private set; }

        /// <summary>超时（毫秒）</summary>
        public int Timeout { get; set; }

        /// <summary>执行不需要授权的请求</summary>
        public T Execute<T>(ITopRequest<T> request) where T : TopResponse
        {
            return Execute(request, null);
        }

        /// <summary>以授权会话执行请求</summary>
        public virtual T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            var form = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (var kv in request.GetParameters())
            {
                form[kv.Key] = kv.Value;
            }
            form["method"] = request.GetApiName();
            form["app_key"] = _appKey;
            form["format"] = _format;
            form["v"] = "2.0";
            form["sign_method"] = "md5";
            form["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(session))
            {
                form["session"] = session;
            }
            form["sign"] = Sign(form, _appSecret);

            string body;
            try
            {
                body = Post(SdkSupport.MarketUrl.Of("taobao", _serverUrl), form);
            }
            catch (Exception ex)
            {
                T failed = (T)Activator.CreateInstance(typeof(T));
                failed.ErrCode = "isp.remote-connection-error";
                failed.ErrMsg = ex.Message;
                failed.SubErrMsg = ex.Message;
                return failed;
            }
            return Parse<T>(body);
        }

        /// <summary>md5 签名：secret + 按名排序的键值 + secret，取大写十六进制</summary>
        internal static string Sign(IDictionary<string, string> form, string secret)
        {
            var sb = new StringBuilder(secret);
            foreach (var kv in form.OrderBy(k => k.Key, StringComparer.Ordinal))
            {
                if (!string.IsNullOrEmpty(kv.Key) && !string.IsNullOrEmpty(kv.Value))
                {
                    sb.Append(kv.Key).Append(kv.Value);
                }
            }
            sb.Append(secret);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }

        private string Post(string url, IDictionary<string, string> form)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = this.Timeout;
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            string data = string.Join("&", form.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty)));
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            using (Stream rs = req.GetRequestStream())
            {
                rs.Write(bytes, 0, bytes.Length);
            }
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>解析 {"xxx_response":{...}} 或 {"error_response":{...}}</summary>
        internal static T Parse<T>(string body) where T : TopResponse
        {
            var serializer = JsonSerializer.Create(new JsonSerializerSettings
            {
                ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
                MissingMemberHandling = MissingMemberHandling.Ignore,
            });
            T result = null;
            try
            {
                JObject root = JObject.Parse(body);
                JProperty first = root.Properties().FirstOrDefault();
                if (first != null && first.Value is JObject)
                {
                    result = first.Value.ToObject<T>(serializer);
                }
            }
            catch (JsonException ex)
            {
                result = (T)Activator.CreateInstance(typeof(T));
                result.ErrCode = "isp.unknown-response";
                result.ErrMsg = ex.Message;
            }
            if (result == null)
            {
                result = (T)Activator.CreateInstance(typeof(T));
            }
            result.Body = body;
            return result;
        }
    }
}
