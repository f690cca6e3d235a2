using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// TradePropResponse Data Structure.
    /// </summary>
    [Serializable]
    public class TradePropResponse : IxvonexObject
    {

        /// <summary>
        /// 状态
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// 结果
        /// </summary>
        [XmlElement("Result")]
        public TradePropResult Result { get; set; }

    }
}
