/*
 * Maps a SKU detail reply, reading the data object into SaleDetail.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductSkuDetailResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public SaleDetail Data { get; set; }
    }
}
