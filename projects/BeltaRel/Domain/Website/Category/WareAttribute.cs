using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BeltaRel.Domain.Website.Category
{
    /// <summary>
    /// WareAttribute Data Structure.
    /// </summary>
    [Serializable]
    public class WareAttribute : JdObject
    {
        
        /// <summary>
        /// 属性ID
        /// </summary>
        [JsonProperty("aid")]
        public Nullable<long> Aid { get; set; }
        
        /// <summary>
        /// 属性名字
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// 属性所有枚举列表
        /// </summary>
        [JsonProperty("attribute_values")]
        public List<AttributeValue> AttributeValues { get; set; }
        
    }
}
