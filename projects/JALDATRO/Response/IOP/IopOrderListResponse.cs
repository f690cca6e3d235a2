/*
 * Reads a page of orders whose order_list entries reuse IopOrderInfoData. total is read from its
 * own key, separately from the list's length.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response.IOP
{
    public class IopOrderListResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopOrderListData  data { get; set; }
    }

    public class IopOrderListData
    {
        [JsonProperty("order_list")]
        public List<IopOrderInfoData> orderList { get; set; }
        [JsonProperty("total")]
        public int total { get; set; }
    }
}
