using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SdkSupport;

namespace TaltaRen
{
    /// <summary>
    /// 请求接口：API 名称、版本与业务参数。
    /// </summary>
    public interface IRequest<T> where T : MResponse
    {
        string GetApiName();
        string GetApiVsersion();
        IDictionary<string, string> GetBusinessParams();

        void Validate();
    }

    /// <summary>
    /// 请求的基类：子类给出 API 名称和业务参数；BusinessParams 中的附加参数由子类并入。
    /// </summary>
    public abstract class BaseRequest<T> : IRequest<T> where T : MResponse
    {
        /// <summary>
        /// 附加的业务参数
        /// </summary>
        public IDictionary<string, string> BusinessParams { get; set; }

        public abstract string GetApiName();

        public virtual string GetApiVsersion()
        {
            return "1.0";
        }

        public virtual string GetMDApiName()
        {
            return GetApiName();
        }

        public abstract IDictionary<string, string> GetBusinessParams();

        public abstract void Validate();
    }

    /// <summary>
    /// 业务对象的基类。
    /// </summary>
    [Serializable]
    public abstract class MObject
    {
    }

    /// <summary>
    /// 响应状态：错误码与说明。
    /// </summary>
    public class Status
    {
        [XmlElement("code")]
        public string ErrCode { get; set; }

        [XmlElement("msg")]
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// 响应的基类：status 为平台返回的状态，Body 为原文。
    /// </summary>
    public abstract class MResponse
    {
        [XmlElement("status")]
        public Status status { get; set; }

        [XmlIgnore, JsonIgnore]
        public string Body { get; set; }

        [XmlIgnore, JsonIgnore]
        public string ReqUrl { get; set; }

        /// <summary>
        /// 状态码不为空且不是成功码（全为 0）时为出错。
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool IsError
        {
            get { return status != null && !string.IsNullOrEmpty(status.ErrCode) && status.ErrCode.Trim('0').Length > 0; }
        }

        internal void SetError(string code, string message)
        {
            status = new Status { ErrCode = code, ErrMsg = message };
        }
    }

    /// <summary>
    /// 参数字典：值按文本保存，空值不加入。
    /// </summary>
    public class MDictionary : Dictionary<string, string>
    {
        public MDictionary()
        {
        }

        public MDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        public void Add(string key, object value)
        {
            string strValue;
            if (value == null)
            {
                strValue = null;
            }
            else if (value is string)
            {
                strValue = (string)value;
            }
            else if (value is DateTime)
            {
                strValue = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (value is bool)
            {
                strValue = ((bool)value) ? "true" : "false";
            }
            else
            {
                strValue = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(strValue))
            {
                base[key] = strValue;
            }
        }

        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null)
            {
                foreach (KeyValuePair<string, string> kv in dict)
                {
                    Add(kv.Key, kv.Value);
                }
            }
        }
    }

    /// <summary>
    /// 客户端：带 method、v、app_key、timestamp、format、session 与签名（MD5(密钥 + 按名称排序的 "名称值" 串 + 密钥)）
    /// 把请求以表单 POST 到服务地址，再按属性上的 XmlElement 名称读取 JSON 响应。
    /// </summary>
    public class DefaultClient
    {
        public const string FORMAT_JSON = "json";

        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;
        private readonly string format = FORMAT_JSON;

        public DefaultClient(string serverUrl, string appKey, string appSecret)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        public DefaultClient(string serverUrl, string appKey, string appSecret, string format)
            : this(serverUrl, appKey, appSecret)
        {
            if (!string.IsNullOrEmpty(format))
            {
                this.format = format;
            }
        }

        public T Execute<T>(IRequest<T> request) where T : MResponse
        {
            return Execute(request, null);
        }

        public T Execute<T>(IRequest<T> request, string session) where T : MResponse
        {
            T rsp;
            try
            {
                request.Validate();
            }
            catch (Exception ex)
            {
                rsp = Activator.CreateInstance<T>();
                rsp.SetError("40", ex.Message);
                return rsp;
            }

            Dictionary<string, string> form = new Dictionary<string, string>();
            IDictionary<string, string> bizParams = request.GetBusinessParams();
            if (bizParams != null)
            {
                foreach (KeyValuePair<string, string> kv in bizParams)
                {
                    form[kv.Key] = kv.Value;
                }
            }
            form["method"] = request.GetApiName();
            form["v"] = request.GetApiVsersion();
            form["app_key"] = appKey;
            form["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            form["format"] = format;
            if (!string.IsNullOrEmpty(session))
            {
                form["session"] = session;
            }
            form["sign"] = Sign(form, appSecret);

            // 地址移到市场替身（MarketServer.Url）下，平台取地址的域名（dopen.weimob.com → weimob，open.mengdian.com → mengdian）
            string[] host = new Uri(serverUrl).Host.Split('.');
            string body = FormPost.Post(MarketUrl.Of(host.Length > 1 ? host[host.Length - 2] : host[0], serverUrl), form);
            rsp = Parse<T>(body);
            rsp.ReqUrl = serverUrl;
            return rsp;
        }

        /// <summary>
        /// 执行请求，网络出错时重试；session 为空时取本客户端（或其派生类）的 defaultAuthcode，
        /// 重试次数取其 RetryNum（至少 1 次）。
        /// </summary>
        public T ExecuteWithRetryTime<T>(IRequest<T> request, string session, int retryTime) where T : MResponse
        {
            if (session == null)
            {
                session = ReadOwnProperty("defaultAuthcode") as string;
            }
            object retryNum = ReadOwnProperty("RetryNum");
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

        /// <summary>
        /// 读取派生类声明的同名公共属性（客户端扩展类在自己身上保存默认授权码和重试次数）。
        /// </summary>
        private object ReadOwnProperty(string name)
        {
            for (Type type = GetType(); type != null && type != typeof(DefaultClient); type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(this, null);
                }
            }
            return null;
        }

        private static string Sign(IDictionary<string, string> parameters, string secret)
        {
            List<string> keys = new List<string>(parameters.Keys);
            keys.Sort(StringComparer.Ordinal);
            StringBuilder src = new StringBuilder(secret);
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

        /// <summary>
        /// 读取 JSON 响应：唯一的 "xxx_response" 根节点先拆开；"error_response" 给出错误码与说明。
        /// </summary>
        private static T Parse<T>(string body) where T : MResponse
        {
            T rsp = null;
            JToken node = null;
            try
            {
                node = JToken.Parse(body);
                JObject root = node as JObject;
                if (root != null && root.Count == 1)
                {
                    foreach (JProperty property in root.Properties())
                    {
                        if (property.Name.EndsWith("_response") && property.Value is JObject)
                        {
                            node = property.Value;
                            if (property.Name == "error_response")
                            {
                                rsp = Activator.CreateInstance<T>();
                                JObject error = (JObject)property.Value;
                                rsp.SetError(Convert.ToString(error["sub_code"] ?? error["code"]), Convert.ToString(error["sub_msg"] ?? error["msg"]));
                            }
                        }
                    }
                }
                if (rsp == null)
                {
                    JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new XmlNameContractResolver(), NullValueHandling = NullValueHandling.Ignore });
                    rsp = node.ToObject<T>(serializer);
                }
            }
            catch (Exception ex)
            {
                rsp = Activator.CreateInstance<T>();
                rsp.SetError("50", "无法解析的响应：" + ex.Message);
            }
            rsp.Body = body;
            return rsp;
        }
    }

    /// <summary>
    /// 按属性上的 XmlElement / XmlArray 名称对应 JSON 字段（没有这些标记时按属性名）。
    /// </summary>
    internal class XmlNameContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            XmlElementAttribute element = (XmlElementAttribute)Attribute.GetCustomAttribute(member, typeof(XmlElementAttribute));
            XmlArrayAttribute array = (XmlArrayAttribute)Attribute.GetCustomAttribute(member, typeof(XmlArrayAttribute));
            if (element != null && !string.IsNullOrEmpty(element.ElementName))
            {
                property.PropertyName = element.ElementName;
            }
            else if (array != null && !string.IsNullOrEmpty(array.ElementName))
            {
                property.PropertyName = array.ElementName;
            }
            if (Attribute.IsDefined(member, typeof(XmlIgnoreAttribute)))
            {
                property.Ignored = true;
            }
            return property;
        }
    }
}
