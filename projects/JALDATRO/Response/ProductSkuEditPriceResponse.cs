/*
 * Reads the price-edit reply, whose "data" is a single boolean.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductSkuEditPriceResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public bool Data { get; set; }
    }
}
