/*
 * Reads a waybill return reply: a return_result flag and a delivery_id string, both under "data".
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response.IOP
{
    public class IopWaybillReturnResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public WaybillReturn  data { get; set; }
    }

    public class WaybillReturn
    {
        [JsonProperty("return_result")]
        public bool return_result { get; set; }
        [JsonProperty("delivery_id")]
        public string delivery_id { get; set; }
    }
}
