using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// TradePropResult Data Structure.
    /// </summary>
    [Serializable]
    public class TradePropResult : IxvonexObject
    {

        /// <summary>
        /// 消息
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }

        /// <summary>
        /// 结果
        /// </summary>
        [XmlElement("result")]
        public TradePropResultChild Result { get; set; }

    }
}
