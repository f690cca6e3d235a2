/*
 * Reads one seller-side distributed order, nested under data.distr_order_detail, using the same
 * IopSellerOrderInfoData that the list reply uses.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response.IOP
{
    public class IopSellerOrderlnfoResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopSellerOrderlnfo data { get; set; }
    }

    public class IopSellerOrderlnfo
    {
        [JsonProperty("distr_order_detail")]
        public IopSellerOrderInfoData distrOrderDetail { get; set; }
    }
}
