/*
 * Reads a cancel-distribution reply in two parts: succ_distr_order_ids as a list of strings, and
 * fail_distr_order_ids as a JSON object whose keys and values are both strings.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response.IOP
{
    public class IopSellerCancleDistributeResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public CancleDistributeOrderData data { get; set; }
    }

    public class CancleDistributeOrderData
    {
        [JsonProperty("succ_distr_order_ids")]
        public List<string>  succ_distr_order_ids { get; set; }
        [JsonProperty("fail_distr_order_ids")]
        public Dictionary<string, string> fail_distr_order_ids { get; set; }
    }
}
