/*
 * The plain logistics-add reply adds nothing to its base; the single-pack variant also reads a
 * pack_id from the data object.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class OrderLogisticsAddResponse : MELLEDORResponse
    {
    }

    public class OrderLogisticsAddSinglePackResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public Singledata data { get; set; }
    }

    public class Singledata
    {
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }
    }
}
