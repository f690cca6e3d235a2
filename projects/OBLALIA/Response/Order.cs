/*
 * Maps a JSON order-status reply. The object under order_status_get_response holds a list of
 * entries, each carrying an order number read from the camel-case key orderSn, an order status and
 * a refund status, all kept as strings.
 */
using OBLALIA.Response.Order;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class GetOrderStatusResponse : PDDResponse
    {

        [JsonProperty("order_status_get_response")]
        public OrderStatusGetResponse Response { get; set; }
        public string Body { get; set; }
    }

    public class OrderStatusGetResponse
    {
        [JsonProperty("order_status_list")]
        public IList<OrderStatusList> OrderStatusList { get; set; }
    }

    public class OrderStatusList
    {
        [JsonProperty("orderSn")]
        public string Order_Sn { get; set; }

        [JsonProperty("order_status")]
        public string Order_Status { get; set; }

        [JsonProperty("refund_status")]
        public string Refund_Status { get; set; }
    }


}
