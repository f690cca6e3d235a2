/*
 * One attribute of a SKU, listed in ProductSKUInfo.Attributes, pairing an attribute ID with its
 * value and an optional image URL.
 */
using Ixvonex.Api;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// SKUAttrInfo Data Structure.
    /// </summary>
    [Serializable]
    public class SKUAttrInfo : IxvonexObject
    {
        [XmlElement("attributeID")]
        public long AttributeID { get; set; }

        /// <summary>
        /// 如果attribute 是自定义属性 此字段必选
        /// </summary>
        [XmlElement("attributeValue")]
        public string AttributeValue { get; set; }

        /// <summary>
        /// Null when no skuImageUrl element is sent.
        /// </summary>
        [XmlElement("skuImageUrl")]
        public string SKUImageUrl { get; set; }
    }
}
