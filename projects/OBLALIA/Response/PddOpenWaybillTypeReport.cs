/*
 * Maps the JSON of a waybill type report response: the wrapper key holds result_list, with one
 * entry per order_sn and a success flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
namespace OBLALIA.Response
{
    public class PddOpenWaybillTypeReportResponse : PDDResponse
    {
        [JsonProperty("open_waybill_type_report_response")]
        public PddOpenWaybillTypeReportlist Response { get; set; }
    }

    public class PddOpenWaybillTypeReportlist
    {
        [JsonProperty("result_list")]
        public List<OpenWaybillTypeResult> result_list { get; set; }
    }

    public class OpenWaybillTypeResult
    {
        [JsonProperty("order_sn")]
        public string order_sn { get; set; }
        /// <summary>
        /// A missing success key deserializes as false.
        /// </summary>
        [JsonProperty("success")]
        public bool success { get; set; }
    }
}
