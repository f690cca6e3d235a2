// Stand-in for the Chuchujie open-platform client SDK (CCJ.Api): client, request and response bases, written from this program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace CCJ.Api.Request
{
    /// <summary>请求：接口名和业务参数</summary>
    public interface IBeltetraRequest<out T> where T : CCJ.Api.Response.BeltetraResponse
    {
        /// <summary>接口名</summary>
        string GetApiName();

        /// <summary>业务参数</summary>
        IDictionary<string, string> GetParameters();
    }

    /// <summary>请求基类：接口名取类名（去掉 Request），业务参数取不为空的公共属性</summary>
    public abstract class BaseRequest<T> : IBeltetraRequest<T> where T : CCJ.Api.Response.BeltetraResponse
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

        /// <summary>业务参数：名、值交替给出，空值不发送</summary>
        protected static IDictionary<string, string> Fields(params object[] nameValues)
        {
            var result = new Dictionary<string, string>();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                if (nameValues[i + 1] != null && Convert.ToString(nameValues[i + 1], System.Globalization.CultureInfo.InvariantCulture) != string.Empty)
                {
                    result[(string)nameValues[i]] = Convert.ToString(nameValues[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return result;
        }
    }
}

namespace CCJ.Api.Response
{
    /// <summary>返回结果基类</summary>
    public abstract class BeltetraResponse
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

        /// <summary>返回码（"0" 成功）</summary>
        public string Code { get; set; }

        /// <summary>返回信息</summary>
        public string message { get; set; }
    }
}

namespace CCJ.Api
{
    /// <summary>客户端：把请求以表单 POST 到服务地址下的接口路径（移到市场替身 MarketServer.Url 的 ccj/ 下，见 MarketUrl），按 JSON 解析返回；连接失败时返回带错误信息的结果</summary>
    public class CcjClient
    {
        private readonly string _serverUrl;
        private readonly string _appKey;
        private readonly string _format;

        /// <summary>构造</summary>
        public CcjClient(string serverUrl, string orgName, string userKey, string userEncryptKey)
        {
            _serverUrl = serverUrl;
            _appKey = userKey;
        }

        /// <summary>构造</summary>
        public CcjClient(string serverUrl, string orgName, string userKey, string userEncryptKey, string format)
        {
            _serverUrl = serverUrl;
            _appKey = userKey;
            _format = Convert.ToString(format);
        }

        /// <summary>执行请求</summary>
        public T Execute<T>(CCJ.Api.Request.IBeltetraRequest<T> request) where T : CCJ.Api.Response.BeltetraResponse
        {
            return Execute(request, null);
        }

        /// <summary>以授权码执行请求</summary>
        public virtual T Execute<T>(CCJ.Api.Request.IBeltetraRequest<T> request, string session) where T : CCJ.Api.Response.BeltetraResponse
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
                body = Post(SdkSupport.MarketUrl.Of("ccj", _serverUrl.TrimEnd('/') + "/" + request.GetApiName()), form);
            }
            catch (Exception ex)
            {
                T failed = (T)Activator.CreateInstance(typeof(T));
                failed.ErrCode = "remote-connection-error";
                failed.ErrMsg = ex.Message;
                failed.message = ex.Message;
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

        /// <summary>执行请求（retryNum 为已重试次数，本实现只发送一次）</summary>
        public T ExecuteWithRetryTime<T>(CCJ.Api.Request.IBeltetraRequest<T> request, int retryNum) where T : CCJ.Api.Response.BeltetraResponse
        {
            return Execute(request, null);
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
