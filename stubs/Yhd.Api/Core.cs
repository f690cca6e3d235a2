// Stand-in for the Yihaodian (1号店) open-platform client SDK (Yhd.Api): client, request and response bases, written from this program's callers.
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

namespace Yhd.Api.Request
{
    /// <summary>请求：接口名和业务参数</summary>
    public interface IYhdRequest<out T> where T : Yhd.Api.Response.YhdResponse
    {
        /// <summary>接口名</summary>
        string GetApiName();

        /// <summary>业务参数</summary>
        IDictionary<string, string> GetParameters();
    }

    /// <summary>请求基类：接口名取类名（去掉 Request），业务参数取不为空的公共属性（参数名为属性名首字母小写）</summary>
    public abstract class BaseRequest<T> : IYhdRequest<T> where T : Yhd.Api.Response.YhdResponse
    {
        /// <summary>接口名</summary>
        public virtual string GetApiName()
        {
            string name = this.GetType().Name;
            return name.EndsWith("Request") ? name.Substring(0, name.Length - 7) : name;
        }

        /// <summary>业务参数</summary>
        public virtual IDictionary<string, string> GetParameters()
        {
            var result = new Dictionary<string, string>();
            foreach (PropertyInfo pi in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = pi.GetValue(this, null);
                if (value != null)
                {
                    result[char.ToLowerInvariant(pi.Name[0]) + pi.Name.Substring(1)] = value is string || value.GetType().IsPrimitive ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                        : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : JsonConvert.SerializeObject(value);
                }
            }
            return result;
        }
    }
}

namespace Yhd.Api.Response
{
    /// <summary>返回结果基类</summary>
    public abstract class YhdResponse
    {
        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>错误码</summary>
        public string ErrCode { get; set; }

        /// <summary>错误信息</summary>
        public string ErrMsg { get; set; }

        /// <summary>是否出错</summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(this.ErrCode); }
        }
        /// <summary>出错条数</summary>
        public int? ErrorCount { get; set; }

        /// <summary>结果条数</summary>
        public int? TotalCount { get; set; }

        /// <summary>错误明细</summary>
        public Yhd.Api.Object.ErrDetailInfoList ErrInfoList { get; set; }
    }
}

namespace Yhd.Api
{
    /// <summary>
    /// 客户端：把请求以表单 POST 到服务地址（移到市场替身 MarketServer.Url 的 yhd/ 下，见 MarketUrl），按 JSON 解析返回（外层只有 response 时取其内容）；
    /// 签名 sign 为 MD5(密钥 + 按参数名排序的“名值” + 密钥) 的大写十六进制；连接失败时返回带错误信息的结果
    /// </summary>
    public class YhdClient
    {
        private readonly string _serverUrl;
        private readonly string _appKey;
        private readonly string _appSecret;
        private readonly string _format;

        /// <summary>构造</summary>
        public YhdClient(string serverUrl, string appKey, string appSecret)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
            _appSecret = appSecret;
        }

        /// <summary>构造</summary>
        public YhdClient(string serverUrl, string appKey, string appSecret, string format)
            : this(serverUrl, appKey, appSecret)
        {
            _format = Convert.ToString(format);
        }

        /// <summary>执行请求</summary>
        public T Execute<T>(Yhd.Api.Request.IYhdRequest<T> request) where T : Yhd.Api.Response.YhdResponse
        {
            return Execute(request, null);
        }

        /// <summary>以授权码执行请求</summary>
        public virtual T Execute<T>(Yhd.Api.Request.IYhdRequest<T> request, string session) where T : Yhd.Api.Response.YhdResponse
        {
            var form = new Dictionary<string, string>(request.GetParameters());
            form["method"] = request.GetApiName();
            form["app_key"] = _appKey ?? string.Empty;
            form["format"] = string.IsNullOrEmpty(_format) ? "json" : _format.ToLowerInvariant();
            form["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            form["ver"] = "1.0";
            if (!string.IsNullOrEmpty(session))
            {
                form["sessionKey"] = session;
            }
            form["sign"] = Sign(form, _appSecret);
            string body;
            try
            {
                body = Post(string.IsNullOrEmpty(_serverUrl) ? _serverUrl : SdkSupport.MarketUrl.Of("yhd", _serverUrl), form);
            }
            catch (Exception ex)
            {
                T failed = (T)Activator.CreateInstance(typeof(T));
                failed.ErrCode = "remote-connection-error";
                failed.ErrMsg = ex.Message;
                failed.Body = string.Empty;
                return failed;
            }
            T result;
            try
            {
                JObject json = JsonConvert.DeserializeObject(body) as JObject;
                if (json != null && json.Count == 1 && json["response"] is JObject)
                {
                    json = (JObject)json["response"];
                }
                result = (json == null ? null : json.ToObject<T>()) ?? (T)Activator.CreateInstance(typeof(T));
            }
            catch (JsonException ex)
            {
                result = (T)Activator.CreateInstance(typeof(T));
                result.ErrCode = "invalid-response";
                result.ErrMsg = ex.Message;
            }
            result.Body = body;
            return result;
        }

        /// <summary>
        /// 以授权码执行请求，连接失败时重试（retryTimes 为已重试次数）；authCode 为空时取本客户端（或其派生类）的
        /// defaultAuthcode，重试次数取其 RetryNum（至少 1 次）
        /// </summary>
        public T ExecuteWithRetryTime<T>(Yhd.Api.Request.IYhdRequest<T> request, string authCode, int retryTimes) where T : Yhd.Api.Response.YhdResponse
        {
            if (authCode == null)
            {
                authCode = ReadOwnProperty("defaultAuthcode") as string;
            }
            object retryNum = ReadOwnProperty("RetryNum");
            int maxRetry = retryNum is int && (int)retryNum > 0 ? (int)retryNum : 1;
            T result = Execute(request, authCode);
            if (result.ErrCode == "remote-connection-error" && retryTimes + 1 < maxRetry)
            {
                return ExecuteWithRetryTime(request, authCode, retryTimes + 1);
            }
            return result;
        }

        /// <summary>读取派生类声明的同名属性（客户端扩展类在自己身上保存默认授权码和重试次数）</summary>
        private object ReadOwnProperty(string name)
        {
            PropertyInfo property = this.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return property == null ? null : property.GetValue(this, null);
        }

        private static string Sign(IDictionary<string, string> form, string secret)
        {
            var src = new StringBuilder(secret ?? string.Empty);
            foreach (string key in form.Keys.OrderBy(k => k, StringComparer.Ordinal))
            {
                src.Append(key).Append(form[key]);
            }
            src.Append(secret ?? string.Empty);
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(src.ToString()));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }

        private static string Post(string url, IDictionary<string, string> form)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new InvalidOperationException("未设置服务地址");
            }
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
