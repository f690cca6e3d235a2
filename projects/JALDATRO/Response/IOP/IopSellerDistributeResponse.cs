/*
 * Reads a distribution reply as a list of per-order results. Each result carries its own err_no
 * and message, so each order's outcome is checked separately.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response.IOP
{
    public class IopSellerDistributeResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public DistributeOrderData  data { get; set; }
    }

    public class DistributeOrderData
    {
        /// <summary>
        /// The key string must stay exactly "distribute_order_reuslts"; the property name can
        /// change freely.
        /// </summary>
        [JsonProperty("distribute_order_reuslts")]
        public List<DistributeOrderReuslt> distributeOrderList { get; set; }
    }

    public  class DistributeOrderReuslt
    {
        [JsonProperty("supplier_shop_id")]
        public int supplier_shop_id { get; set; }
        [JsonProperty("distr_order_id")]
        public string distr_order_id { get; set; }
        [JsonProperty("err_no")]
        public int err_no { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }
    }
}
