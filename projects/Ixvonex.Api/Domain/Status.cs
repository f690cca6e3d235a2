using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// Status Data Structure.
    /// </summary>
    [Serializable]
    public class Status : IxvonexObject
    {

        /// <summary>
        /// 状态码
        /// </summary>
        [XmlElement("Code")]
        public string Code { get; set; }

        /// <summary>
        /// 状态描述
        /// </summary>
        [XmlElement("Message")]
        public string Message { get; set; }

    }
}
