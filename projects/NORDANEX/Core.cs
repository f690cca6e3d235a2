using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace NORDANEX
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

        public virtual IDictionary<string, string> GetBussinessParamsJson()
        {
            return GetBusinessParams();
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
}
