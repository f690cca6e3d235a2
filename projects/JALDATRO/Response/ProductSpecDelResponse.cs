/*
 * Reads the spec-delete reply, whose "data" is a single boolean.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductSpecDelResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public bool Data { get; set; }
    }
}
