/*
 * Maps the order number list reply: order_sn_list_get_response holds order_sn_list, where each
 * entry wraps one order number, together with total_count.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class OrderListGetResponse : PDDResponse
    {
        /// <summary>
        /// 响应体
        /// </summary>
        [JsonProperty("order_sn_list_get_response")]
        public OrderSnListGetResponse Reponse { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET binds it by name, ignoring case.
        /// </summary>
        public string Body { get; set; }
    }

    public class OrderSnListGetResponse
    {
        [JsonProperty("order_sn_list")]
        public IList<OrderSnList> Orders { get; set; }

        [JsonProperty("total_count")]
        public int Total_Count { get; set; }
    }
    /// <summary>
    /// SerializableAttribute only matters to serializers that check for it; Json.NET binds this
    /// type without it.
    /// </summary>
    [Serializable]
    public class OrderSnList
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [JsonProperty("order_sn")]
        public string Order_Sn { get; set; }
    }
}
