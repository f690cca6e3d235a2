/*
 * Reads the stock-sync reply, whose "data" is a single boolean.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductSkuSyncStockResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public bool Data { get; set; }
    }
}
