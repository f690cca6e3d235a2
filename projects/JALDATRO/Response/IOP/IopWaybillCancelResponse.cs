/*
 * Reads a waybill cancel reply whose data holds one boolean, return_result; if the key is absent,
 * it stays false.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response.IOP
{
    public class IopWaybillCancelResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public WaybillCancel data { get; set; }
    }

    public  class WaybillCancel
    {
        [JsonProperty("return_result")]
        public bool return_result { get; set; }
    }
}
