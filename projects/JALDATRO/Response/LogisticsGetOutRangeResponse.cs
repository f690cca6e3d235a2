/*
 * Reads whether an address falls outside the delivery range: data.is_out_range, plus a reason
 * text.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class LogisticsGetOutRangeResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public LogisticsGetOutRangeData data { get; set; }
    }

    public class LogisticsGetOutRangeData
    {
        [JsonProperty("is_out_range")]
        public bool is_out_range { get; set; }

        /// <summary>
        /// Read together with is_out_range; this is null when no reason is sent.
        /// </summary>
        [JsonProperty("out_range_reason")]
        public string out_range_reason { get; set; }
    }
}
