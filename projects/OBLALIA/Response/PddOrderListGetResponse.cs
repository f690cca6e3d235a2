using System.Collections.Generic;

namespace OBLALIA.Response
{
    using Newtonsoft.Json;

    /// <summary>
    ///     order list get response.
    /// </summary>
    public class PddOrderListGetResponse: PDDResponse
    {
        /// <summary>
        ///     order_list_get_response
        /// </summary>
        [JsonProperty("order_list_get_response")]
        public Response OrderListGetResponse { get; set; }

        /// <summary>
        /// This hides the inherited Body. Code that holds this object as a PDDResponse reads the
        /// base property, not this one.
        /// </summary>
        public string Body { get; set; }
    }

    /// <summary>
    ///     response
    /// </summary>
    public class Response
    {
        /// <summary>
        ///     total_count
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        /// <summary>
        ///     has_next
        /// </summary>
        [JsonProperty("has_next")]
        public bool Has_Next { get; set; }

        /// <summary>
        ///     orders
        /// </summary>
        [JsonProperty("order_list")]
        public List<OrderIN> OrderList { get; set; }
    }
}
