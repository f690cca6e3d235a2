/*
 * Reads a waybill update reply with the same shape as WaybillReturn: a return_result flag and a
 * delivery_id string.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response.IOP
{
    public class IopWaybillUpdateResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public WaybillUpdate data { get; set; }
    }

    public class WaybillUpdate
    {
        [JsonProperty("return_result")]
        public bool return_result { get; set; }

        [JsonProperty("delivery_id")]
        public string delivery_id { get; set; }
    }
}
