/*
 * Abstract base for the API response types, holding the raw body, data, return code and message as
 * strings. XmlElement attributes map Data, Ret and Message to lowercase element names, while body
 * keeps its own name.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace RALVENIX.Api.Response
{
    [Serializable]
    public abstract class MTResponse
    {
        /// <summary>
        /// 调用出错时候的错误信息
        /// </summary>
        public string body { get; set; }

        /// <summary>
        /// 要返回的数据
        /// </summary>
        [XmlElement("data")]
        public string Data { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        [XmlElement("ret")]
        public string Ret { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
    }
}
