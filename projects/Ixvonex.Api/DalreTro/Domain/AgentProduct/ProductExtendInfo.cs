/*
 * A key/value pair listed under ProductInfo.ExtendInfos; both sides are plain strings, null when
 * their element is missing.
 */
using Ixvonex.Api;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductExtendInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductExtendInfo : IxvonexObject
    {
        [XmlElement("key")]
        public string Key { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }
}
