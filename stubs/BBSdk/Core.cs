// Stand-in for the Beibei open-platform client SDK (BBSdk): client, request and response bases, written from this program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace BBSdk
{
    /// <summary>请求：接口名和业务参数</summary>
    public interface IRequest<out T> where T : BBSdk.MResponse
    {
        /// <summary>接口名</summary>
        string GetApiName();

        /// <summary>业务参数</summary>
        IDictionary<string, string> GetParameters();
    }

    /// <summary>请求基类：接口名取类名（去掉 Request），业务参数取不为空的公共属性</summary>
    public abstract class BaseRequest<T> : IRequest<T> where T : BBSdk.MResponse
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
                    result[pi.Name] = value is string || value.GetType().IsPrimitive ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                        : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : JsonConvert.SerializeObject(value);
                }
            }
            return result;
        }
    }
}

namespace BBSdk
{
    /// <summary>返回结果基类</summary>
    public abstract class MResponse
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
    }
}

namespace BBSdk
{
    /// <summary>客户端：把请求以表单 POST 到服务地址，按 JSON 解析返回；连接失败时返回带错误信息的结果</summary>
    public class DefaultClient
    {
        private readonly string _serverUrl;
        private readonly string _appKey;
        private readonly string _format;

        /// <summary>构造</summary>
        public DefaultClient(string serverUrl, string appKey, string appSecret)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
        }

        /// <summary>构造</summary>
        public DefaultClient(string serverUrl, string appKey, string appSecret, string format)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
            _format = Convert.ToString(format);
        }

        /// <summary>执行请求</summary>
        public T Execute<T>(BBSdk.IRequest<T> request) where T : BBSdk.MResponse
        {
            return Execute(request, null);
        }

        /// <summary>以授权码执行请求</summary>
        public virtual T Execute<T>(BBSdk.IRequest<T> request, string session) where T : BBSdk.MResponse
        {
            var form = new Dictionary<string, string>(request.GetParameters());
            form["method"] = request.GetApiName();
            form["app_key"] = _appKey ?? string.Empty;
            form["format"] = string.IsNullOrEmpty(_format) ? "json" : _format.ToLowerInvariant();
            if (!string.IsNullOrEmpty(session))
            {
                form["session"] = session;
            }
            string body;
            try
            {
                body = Post(SdkSupport.MarketUrl.Of("beibei", _serverUrl), form);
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
                result = JsonConvert.DeserializeObject<T>(body) ?? (T)Activator.CreateInstance(typeof(T));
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

        /// <summary>以授权码执行请求（retryTimes 为已重试次数，本实现只发送一次）</summary>
        public T ExecuteWithRetryTime<T>(BBSdk.IRequest<T> request, string authCode, int retryTimes) where T : BBSdk.MResponse
        {
            return Execute(request, authCode);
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
