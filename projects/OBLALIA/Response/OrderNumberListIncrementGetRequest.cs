/*
 * Maps the incremental order-number reply, whose order_sn_increment_get_response object carries a
 * total count, a has_next paging flag and the order list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class OrderNumberListIncrementGetResponse : PDDResponse
    {
        [JsonProperty("order_sn_increment_get_response")]
        public OrderSnIncrementGetResponse IncrementResponse { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, Json.NET fills Body only from a JSON member named Body.
        /// </summary>
        public string Body { get; set; }
    }
    
    /// <summary>
    /// Each property stays at its default when its key is absent: 0 for the count, false for
    /// has_next and null for the list.
    /// </summary>
    public class OrderSnIncrementGetResponse
    {

        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }
       

        /// <summary>
        /// 是否有下一页数据。true：是；false：否
        /// </summary>
        [JsonProperty("has_next")]
        public bool Has_Next { get; set; }

        /// <summary>
        /// 订单SN列表
        /// </summary>
        [JsonProperty("order_sn_list")]
        public List<OrderIN> OrderList { get; set; }
    }

}
