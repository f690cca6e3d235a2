using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ProductPropResult Data Structure.
    /// </summary>
    [Serializable]
    public class ProductPropResult : IxvonexObject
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
        public ProductPropResultChild Result { get; set; }

    }
}
