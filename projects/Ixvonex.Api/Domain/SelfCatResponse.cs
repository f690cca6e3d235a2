using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// SelfCatResponse Data Structure.
    /// </summary>
    [Serializable]
    public class SelfCatResponse : IxvonexObject
    {

        /// <summary>
        /// 状态
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// result
        /// </summary>
        [XmlElement("Result")]
        public SelfCatResult Result { get; set; }

    }
}
