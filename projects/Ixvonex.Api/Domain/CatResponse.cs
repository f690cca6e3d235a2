using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// CatResponse Data Structure.
    /// </summary>
    [Serializable]
    public class CatResponse : IxvonexObject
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
        public CatResult Result { get; set; }

    }
}
