using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ObdeBex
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

        public abstract IDictionary<string, string> GetBusinessParams();

        public abstract void Validate();
    }

    /// <summary>
    /// 响应的基类：出错时带错误码与说明，Body 为原文。
    /// </summary>
    public abstract class MResponse
    {
        [XmlElement("sub_code")]
        public string SubErrorCode { get; set; }

        [XmlElement("sub_msg")]
        public string SubErrorMessage { get; set; }

        /// <summary>
        /// 平台返回的状态码（如 200）；子类自己声明 code 时以子类的为准。
        /// </summary>
        public string Code { get; set; }

        [XmlIgnore, JsonIgnore]
        public string Body { get; set; }

        [XmlIgnore, JsonIgnore]
        public string ReqUrl { get; set; }

        /// <summary>
        /// 带错误码时为出错。
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(SubErrorCode); }
        }

        internal void SetError(string code, string message)
        {
            SubErrorCode = code;
            SubErrorMessage = message;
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
}
