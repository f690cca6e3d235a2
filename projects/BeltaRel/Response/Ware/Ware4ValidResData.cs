using System;
using System.Xml.Serialization;
using BeltaRel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web.Script.Serialization;

namespace BeltaRel.Response.Ware
{
    /// <summary>
    /// Ware4ValidResData Data Structure.
    /// </summary>
    [Serializable]
    public class Ware4ValidResData
    {

        /// <summary>
        /// 商品编号
        /// </summary>
        [JsonProperty("wareId")]
        public Int64 wareId { get; set; }
   
        /// <summary>
        /// 标题
        /// </summary>
        [JsonProperty("title")]
        public string title { get; set; }
   
        /// <summary>
        /// 类目编号
        /// </summary>
        [JsonProperty("categoryId")]
        public string categoryId { get; set; }
   
        /// <summary>
        /// 商品状态，
        /// 
        /// WARE_VALID: 上架，
        /// WARE_UNVALID: 下架
        /// </summary>
        [JsonProperty("wareStatus")]
        public  string  wareStatus { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [JsonProperty("outerId")]
        public string outerId { get; set; }
   
        /// <summary>
        /// 商家货号
        /// </summary>
        [JsonProperty("itemNum")]
        public string itemNum { get; set; }
   
        /// <summary>
        /// 商家编号
        /// </summary>
        [JsonProperty("shopId")]
        public string shopId { get; set; }
   

    }
}
