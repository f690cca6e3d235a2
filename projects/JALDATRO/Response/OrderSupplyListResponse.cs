/*
 * Maps a supply list reply whose data is a list of DetailData objects, each with a count and
 * orders.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class OrderSupplyListResponse:MELLEDORResponse
    {
        [JsonProperty("data")]
        public IList<DetailData> Data { get; set; }
    }
}
