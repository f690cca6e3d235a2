using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace BeltaRel.Domain.Website.Category
{
    /// <summary>
    /// AttributeValue Data Structure.
    /// </summary>
    [Serializable]
    public class AttributeValue : JdObject
    {
        
        /// <summary>
        /// 属性枚举值的ID，传入属性时，根据此ID传入相应枚举值。
        /// </summary>
        [JsonProperty("vid")]
        public Nullable<long> Vid { get; set; }
        
        /// <summary>
        /// 属性枚举值的名字
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        
    }
}
