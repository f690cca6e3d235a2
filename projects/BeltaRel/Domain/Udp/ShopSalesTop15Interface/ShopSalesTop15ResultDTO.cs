using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BeltaRel.Domain.Udp.ShopSalesTop15Interface
{
    /// <summary>
    /// ShopSalesTop15ResultDTO Data Structure.
    /// </summary>
    [Serializable]
    public class ShopSalesTop15ResultDTO : JdObject
    {
        
        /// <summary>
        /// 异常时的消息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }
        
        /// <summary>
        /// 商品ID列表
        /// </summary>
        [JsonProperty("list")]
        public List<ShopSalesTop15Response> List { get; set; }
        
        /// <summary>
        /// 当前接口的总数
        /// </summary>
        [JsonProperty("totalSize")]
        public Nullable<long> TotalSize { get; set; }
        
    }
}
