/*
 * Maps one SKU record in which every member is a string, so numeric values such as stock_num,
 * price and the ids reach callers as text and must be parsed before any arithmetic. It does not
 * derive from MELLEDORResponse, so it carries none of that class's members.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class SkuDetail
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("out_sku_id")]
        public string Out_Sku_id { get; set; }
        [JsonProperty("product_id")]
        public string Product_id { get; set; }
        /// <summary>
        /// product_id and product_id_str are bound from separate keys, so a record can hold both.
        /// </summary>
        [JsonProperty("product_id_str")]
        public string Product_id_str { get; set; }
        [JsonProperty("spec_detail_id1")]
        public string Spec_detail_id1 { get; set; }
        [JsonProperty("spec_detail_id2")]
        public string Spec_detail_id2 { get; set; }
        [JsonProperty("spec_detail_id3")]
        public string Spec_detail_id3 { get; set; }
        [JsonProperty("spec_detail_name1")]
        public string Spec_detail_name1 { get; set; }
        [JsonProperty("spec_detail_name2")]
        public string Spec_detail_name2 { get; set; }
        [JsonProperty("spec_detail_name3")]
        public string Spec_detail_name3 { get; set; }
        [JsonProperty("stock_num")]
        public string Stock_num { get; set; }
        [JsonProperty("price")]
        public string Price { get; set; }
        [JsonProperty("spec_id")]
        public string Spec_id { get; set; }
        [JsonProperty("create_time")]
        public string create_time { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("sku_type")]
        public string Sku_type { get; set; }

    }
}
