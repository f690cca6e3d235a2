/*
 * Deserialization targets for an incremental order-number list: the outer type reads the
 * order_sn_increment_get_response object, which holds a total count and a list of OrderIN entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class OrderNumberListIncrementGet2Response : PDDResponse
    {

        /// <summary>
        /// 订单列表
        /// </summary>
        [JsonProperty("order_sn_increment_get_response")]
        public OrderSnIncrementGet2Response IncrementResponse { get; set; }


        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft.Json matches it to a JSON key by its own
        /// name.
        /// </summary>
        public string Body { get; set; }
    }

    public class OrderSnIncrementGet2Response
    {
        /// <summary>
        /// 订单总数
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }


        /// <summary>
        /// 订单列表
        /// </summary>
        [JsonProperty("order_sn_list")]
        public List<OrderIN> OrderList{ get; set; }
    }

}
