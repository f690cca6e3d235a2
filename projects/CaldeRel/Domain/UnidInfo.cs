/*
 * Holds the unique_id and shop_name pair that Newtonsoft.Json maps from a JSON object onto these
 * two string properties.
 */
using Newtonsoft.Json;

namespace CaldeRel.Domain
{
    public class UnidInfo
    {
        /// <summary>
        /// 用户唯一的unid
        /// </summary>
        [JsonProperty("unique_id")]
        public string UniqueId { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        [JsonProperty("shop_name")]
        public string ShopName { get; set; }
    }

}
