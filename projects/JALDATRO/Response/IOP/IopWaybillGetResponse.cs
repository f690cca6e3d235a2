/*
 * Reads a waybill reply that splits orders into two lists, ebill_infos and err_infos. Each entry
 * names its distr_order_id, so callers can match results back to requests. Either list stays null
 * when its key is absent.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response.IOP
{
    public class IopWaybillGetResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopWaybillGetData data { get; set; }
    }
    public class IopWaybillGetData
    {
        [JsonProperty("ebill_infos")]
        public List<IOPEbill_Infos>  ebill_infos { get; set; }

        [JsonProperty("err_infos")]
        public List<IOPErr_Infos>  err_infos { get; set; }
    }
    public class IOPEbill_Infos
    {
        [JsonProperty("distr_order_id")]
        public string distr_order_id { get; set; }
        [JsonProperty("track_no")]
        public string track_no { get; set; }
        [JsonProperty("sort_code")]
        public string sort_code { get; set; }
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }
        [JsonProperty("package_code")]
        public string package_code { get; set; }
        [JsonProperty("package_code_name")]
        public string package_code_name { get; set; }
        [JsonProperty("mark_destination_code")]
        public string mark_destination_code { get; set; }
        [JsonProperty("mark_destination_code_name")]
        public string mark_destination_code_name { get; set; }
        /// <summary>
        /// extra, extra_resp and sub_waybill_codes are each read as a single string, so any
        /// structure inside them is left for the caller to parse.
        /// </summary>
        [JsonProperty("extra")]
        public string extra { get; set; }
        [JsonProperty("extra_resp")]
        public string extra_resp { get; set; }
        [JsonProperty("sub_waybill_codes")]
        public string sub_waybill_codes { get; set; }
    }
    public class IOPErr_Infos
    {
        [JsonProperty("distr_order_id")]
        public string distr_order_id { get; set; }
        /// <summary>
        /// err_code is a string here, unlike the int err_no of DistributeOrderReuslt.
        /// </summary>
        [JsonProperty("err_code")]
        public string err_code { get; set; }
        [JsonProperty("err_msg")]
        public string err_msg { get; set; }
    }
}
