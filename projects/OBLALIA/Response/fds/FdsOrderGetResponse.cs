/*
 * Maps the JSON of an order get response onto fdsOrder. Its C# property names are camel-cased
 * forms of the snake_case JSON keys given in the attributes.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response.fds
{

    public class FdsOrderGetResponse : PDDResponse
    {
        [JsonProperty("pdd_fds_order_get_response")]
        public fdsOrder Response { get; set; }
    }

    public class fdsOrder
    {
        /// <summary>
        /// A long, int or decimal field left out of the JSON keeps 0. A value that cannot convert
        /// to its type makes Newtonsoft throw during deserialization.
        /// </summary>
        [JsonProperty("allow_time")]
        public long allowTime { get; set; }

        [JsonProperty("city")]
        public string city { get; set; }

        [JsonProperty("district")]
        public string district { get; set; }

        [JsonProperty("goods_name")]
        public string goodsName { get; set; }

        [JsonProperty("goods_number")]
        public int goodsNumber { get; set; }

        [JsonProperty("goods_spec")]
        public string goodsSpec { get; set; }

        [JsonProperty("mall_mask_id")]
        public string mallMaskId { get; set; }

        [JsonProperty("mall_mask_name")]
        public string mallMaskName { get; set; }

        [JsonProperty("order_mask_sn")]
        public string orderMaskSn { get; set; }

        [JsonProperty("province")]
        public string province { get; set; }

        [JsonProperty("remark")]
        public string remark { get; set; }

        [JsonProperty("status")]
        public int status { get; set; }

        [JsonProperty("product_sn")]
        public string productSn { get; set; }

        /// <summary>
        /// Decimal keeps the price exact, avoiding the rounding a double would bring.
        /// </summary>
        [JsonProperty("product_price")]
        public decimal productPrice { get; set; }

        [JsonProperty("receiver_id")]
        public string receiverId { get; set; }

        [JsonProperty("out_sku_sn")]
        public string outskusn { get; set; }

        /// <summary>
        /// These three are strings, so they accept any JSON scalar as text.
        /// </summary>
        [JsonProperty("sf_only")]
        public string sfonly { get; set; }

        [JsonProperty("return_status")]
        public string returnstatus { get; set; }

    }
}
