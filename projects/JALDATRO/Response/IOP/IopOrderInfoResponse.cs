/*
 * Maps the "data" object of an order-info reply onto IopOrderInfoData, binding each field by the
 * exact key in its JsonProperty attribute. The same data class is the element type of
 * IopOrderListData, so any change here also changes how list entries are read.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response.IOP
{
    public class IopOrderInfoResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopOrderInfoData  data { get; set; }
    }
    public class IopOrderInfoData
    {

        [JsonProperty("distr_order_id")]
        public string distr_order_id { get; set; }
        /// <summary>
        /// user_id is the only long in this class; the other numeric fields are int.
        /// </summary>
        [JsonProperty("user_id")]
        public long user_id { get; set; }
        [JsonProperty("user_name")]
        public string user_name { get; set; }
        [JsonProperty("seller_words")]
        public string seller_words { get; set; }
        /// <summary>
        /// distr_time, distr_status, product_count and product_price are declared int, unlike
        /// user_id, so a value beyond int range will not fit.
        /// </summary>
        [JsonProperty("distr_time")]
        public int distr_time { get; set; }
        [JsonProperty("distr_status")]
        public int distr_status { get; set; }
        [JsonProperty("product_name")]
        public string product_name { get; set; }
        [JsonProperty("product_count")]
        public int product_count { get; set; }
        [JsonProperty("product_id")]
        public string product_id { get; set; }
        [JsonProperty("product_price")]
        public int product_price { get; set; }
        [JsonProperty("sku_spec")]
        public string sku_spec { get; set; }
        [JsonProperty("out_sku_id")]
        public string out_sku_id { get; set; }
        [JsonProperty("receiver_id")]
        public string receiver_id { get; set; }
        [JsonProperty("province")]
        public string province { get; set; }
        [JsonProperty("city")]
        public string city { get; set; }
        [JsonProperty("district")]
        public string district { get; set; }
        [JsonProperty("street")]
        public string street { get; set; }
        /// <summary>
        /// The region ids are strings, each paired with a name above, from province down to street.
        /// </summary>
        [JsonProperty("province_id")]
        public string province_id { get; set; }
        [JsonProperty("city_id")]
        public string city_id { get; set; }
        [JsonProperty("district_id")]
        public string district_id { get; set; }
        [JsonProperty("street_id")]
        public string street_id { get; set; }

        [JsonProperty("distr_cancel_reason")]
        public string distr_cancel_reason { get; set; }

    }
}
