/*
 * Maps the value-added service order search reply: vas_order_search_response holds the orders
 * list, totalCount and request_id. Each order keeps amounts, times and ids as strings and
 * pay_status as an int.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddVasOrderSearchResponse : PDDResponse
    {
        [JsonProperty("vas_order_search_response")]
        public VasOrderSearchResponse Response { get; set; }
    }

    public class VasOrderSearchResponse
    {
        [JsonProperty("orders")]
        public IList<VasOrders> Orders { get; set; }

        /// <summary>
        /// The key is camelCase "totalCount" while its siblings use snake_case, so renaming it to
        /// match them would stop it binding.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        [JsonProperty("request_id")]
        public string RequestId { get; set; }
    }

    public class VasOrders
    {
        [JsonProperty("time_length")]
        public string TimeLength { get; set; }

        [JsonProperty("amount")]
        public string Amount { get; set; }

        [JsonProperty("pay_status")]
        public int PayStatus { get; set; }

        [JsonProperty("create_time")]
        public string CreateTime { get; set; }

        [JsonProperty("sku_spec")]
        public string SkuSpec { get; set; }

        [JsonProperty("service_name")]
        public string ServiceName { get; set; }

        /// <summary>
        /// mall_id is a string here, unlike the long MallId in MallInfoGet.
        /// </summary>
        [JsonProperty("mall_id")]
        public string MallId { get; set; }

        [JsonProperty("service_id")]
        public string ServiceId { get; set; }

        [JsonProperty("sku_id")]
        public string SkuId { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("order_sn")]
        public string OrderSn { get; set; }

        [JsonProperty("pay_time")]
        public string Pay_time { get; set; }


    }
}
