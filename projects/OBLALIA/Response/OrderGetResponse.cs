/*
 * Maps order_info_get_response JSON, and the order lands in OrderInfoGetResponse.OrderNew. Body
 * has no JsonProperty, so it binds to a "Body" key.
 */
using OBLALIA.Util;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class OrderGetResponse : PDDResponse
    {
        [JsonProperty("order_info_get_response")]
        public OrderInfoGetResponse OrderInfoGetResponse { get; set; }

        public string Body { get; set; }
    }

    public class OrderInfoGetResponse
    {
        [JsonProperty("order_info")]
        public OrderIN OrderNew { get; set; }
    }
}
