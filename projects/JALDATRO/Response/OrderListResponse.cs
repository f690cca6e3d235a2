/*
 * Maps an order list reply: data holds count and total as strings and a list whose items reuse the
 * DetailList order shape from the detail reply.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class OrderListResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public OrderListData Data { get; set; }
    }

    public class OrderListData
    {
        [JsonProperty("count")]
        public string count { get; set; }

        [JsonProperty("total")]
        public string total { get; set; }

        [JsonProperty("list")]
        public IList<DetailList> DetailList { get; set; }
    }
}
