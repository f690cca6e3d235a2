using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BeltaRel
{
    /// <summary>
    /// 业务对象的基类。
    /// </summary>
    [Serializable]
    public abstract class JdObject
    {
    }

    /// <summary>
    /// 响应的基类：出错时带 code 与中英文说明；Body 为原文，Json 为响应节点。
    /// </summary>
    [Serializable]
    public abstract class JdResponse
    {
        [XmlElement("code"), JsonProperty("code")]
        public string ErrCode { get; set; }

        public string ErrMsg
        {
            get { return this.EnErrMsg + this.ZhErrMsg; }
            internal set { this.ZhErrMsg = value; }
        }

        [XmlElement("zh_desc"), JsonProperty("zh_desc")]
        public string ZhErrMsg { get; set; }

        [XmlElement("en_desc"), JsonProperty("en_desc")]
        public string EnErrMsg { get; set; }

        [JsonIgnore]
        public string Body { get; set; }

        [JsonIgnore]
        public JObject Json { get; set; }

        [JsonIgnore]
        public string ReqUrl { get; set; }

        /// <summary>
        /// code 不为空且不为 "0" 时为出错。
        /// </summary>
        public virtual bool IsError
        {
            get { return !string.IsNullOrEmpty(this.ErrCode) && !"0".Equals(this.ErrCode); }
        }
    }

    /// <summary>
    /// 参数字典：值按文本保存，空值不加入。
    /// </summary>
    public class JdDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public JdDictionary()
        {
        }

        public JdDictionary(IDictionary<string, string> dictionary)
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
                strValue = ((DateTime)value).ToString(DATE_TIME_FORMAT);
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
                base.Add(key, strValue);
            }
        }
    }
}

namespace BeltaRel.Util
{
    /// <summary>
    /// 请求签名。
    /// </summary>
    public static class JdUtils
    {
        /// <summary>
        /// 签名：MD5(密钥 + 按名称排序的 "名称值" 串 + 密钥)，大写十六进制；空值不参与。
        /// </summary>
        public static string SignRequest(IDictionary<string, string> parameters, string secret)
        {
            List<string> keys = new List<string>(parameters.Keys);
            keys.Sort(StringComparer.Ordinal);
            StringBuilder query = new StringBuilder(secret);
            foreach (string key in keys)
            {
                string value = parameters[key];
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            query.Append(secret);
            using (MD5 md5 = MD5.Create())
            {
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
                StringBuilder result = new StringBuilder();
                foreach (byte b in bytes)
                {
                    result.Append(b.ToString("X2"));
                }
                return result.ToString();
            }
        }
    }
}

namespace BeltaRel.Request
{
    /// <summary>
    /// 请求接口：API 名称与业务参数（JSON）。
    /// </summary>
    public interface IJdRequest<T> where T : JdResponse
    {
        string ApiName { get; }

        string GetParamJson();
    }

    /// <summary>
    /// 请求的基类：子类在 PrepareParam 中放入业务参数，空值不发送。
    /// </summary>
    public abstract class JdRequestBase<T> : IJdRequest<T> where T : JdResponse
    {
        public abstract string ApiName { get; }

        protected abstract void PrepareParam(IDictionary<string, object> paramters);

        public virtual string GetParamJson()
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            PrepareParam(parameters);
            Dictionary<string, object> notNull = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> kv in parameters)
            {
                if (kv.Value != null)
                {
                    notNull[kv.Key] = kv.Value;
                }
            }
            return JsonConvert.SerializeObject(notNull);
        }
    }
}
