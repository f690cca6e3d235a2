using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    /// <summary>
    ///     open order channel report response.
    /// </summary>
    public class PddOpenOrderChannelReportResponse : PDDResponse
    {
        /// <summary>
        ///     open_order_channel_report_response
        /// </summary>
        [JsonProperty("open_order_channel_report_response")]
        public PddOpenOrderChannelReportlist Response { get; set; }
    }

    /// <summary>
    ///     response
    /// </summary>
    public class PddOpenOrderChannelReportlist
    {
        /// <summary>
        ///     result_list
        /// </summary>
        [JsonProperty("result_list")]
        public List<OpenWaybillTypeResult> result_list { get; set; }
    }
}
