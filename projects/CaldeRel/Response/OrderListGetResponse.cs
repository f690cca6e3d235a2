/*
 * Order list response whose data object holds a page of OrderDetailInfo entries plus the count and
 * page number.
 */
using System.Collections.Generic;
using CaldeRel.Domain;
using Newtonsoft.Json;

namespace CaldeRel.Response
{
    public class OrderListGetResponse : MResponse
    {
        [JsonPropertyAttribute("data")]
        public OrderListGetResponseChild Response { get; set; }
    }

    public class OrderListGetResponseChild
    {
        [JsonPropertyAttribute("lists")]
        public IList<OrderDetailInfo> Lists { get; set; }

        /// <summary>
        /// Count and page are ints, so a missing JSON key leaves them at zero.
        /// </summary>
        [JsonPropertyAttribute("count")]
        public int Count { get; set; }

        [JsonPropertyAttribute("page")]
        public int page { get; set; }
    }
}
