/*
 * Models the logout URI call. LogoutUriResponse binds Status and reads the Result element as a
 * plain string, while LogoutUriResult describes a message-and-result string pair.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ixvonex.logout.uri.get 响应Response对象
    /// </summary>
    [Serializable]
    public class LogoutUriResponse : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public string Result { get; set; }
    }
    /// <summary>
    /// Its Result holds the logout URI as a string, next to a separate message element.
    /// </summary>
    [Serializable]
    public class LogoutUriResult : IxvonexObject
    {
        /// <summary>
        /// 按列承载响应数据
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 成功登出uri
        /// </summary>
        [XmlElement("result")]
        public string Result { get; set; }
    }
}
