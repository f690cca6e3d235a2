using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace CaldeRel
{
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

        public virtual string GetTargetAppKey()
        {
            return null;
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
    /// 响应的基类：出错时带 code 与 msg，Body 为原文。
    /// </summary>
    public abstract class MResponse
    {
        [XmlElement("code")]
        public string ErrCode { get; set; }

        [XmlElement("msg")]
        public string ErrMsg { get; set; }

        [XmlIgnore, JsonIgnore]
        public string Body { get; set; }

        [XmlIgnore, JsonIgnore]
        public string ReqUrl { get; set; }

        /// <summary>
        /// code 不为空且不是成功码（0 或 200）时为出错。
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(ErrCode) && ErrCode.Trim('0').Length > 0 && ErrCode != "200"; }
        }

        internal void SetError(string code, string message)
        {
            ErrCode = code;
            ErrMsg = message;
        }
    }

    internal static class RequestVersion
    {
        /// <summary>
        /// 本平台的请求不带版本，按 1.0 发送。
        /// </summary>
        public static string GetApiVsersion<T>(this IRequest<T> request) where T : MResponse
        {
            return "1.0";
        }
    }
}
