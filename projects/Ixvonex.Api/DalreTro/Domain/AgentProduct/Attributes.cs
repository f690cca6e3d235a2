/*
 * One attribute of a product, listed under ProductInfo.Attributes, pairing an ID and name with a
 * value.
 */
using Ixvonex.Api;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// Attributes Data Structure.
    /// </summary>
    [Serializable]
    public class Attributes : IxvonexObject
    {
        [XmlElement("attributeID")]
        public long AttributeID { get; set; }

        [XmlElement("attributeName")]
        public string AttributeName { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }

        /// <summary>
        /// A missing isCustom element leaves this false, the bool default.
        /// </summary>
        [XmlElement("isCustom")]
        public bool IsCustom { get; set; }
    }
}
