using System;
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 平台Response
    /// </summary>
    [Serializable]
    public abstract class PelrenixResponse
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("success")]
        public string Success { get; set; }
        /// <summary>
        /// 响应代码
        /// </summary>
        [XmlElement("responseCode")]
        public string ResponseCode { get; set; }
        /// <summary>
        /// 响应描述
        /// </summary>
        [XmlElement("responseDesc")]
        public string ResponseDesc { get; set; }
        /// <summary>
        /// 原始的Body
        /// </summary>
        public string Body { get; set; }
    }
}
