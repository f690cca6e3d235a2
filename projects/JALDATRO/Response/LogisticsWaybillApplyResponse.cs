/*
 * Maps a waybill apply reply: successful results are listed in waybill_infos and failures in
 * err_infos, each tied back to order_id and track_no.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class LogisticsWaybillApplyResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public WaybillApplyData data { get; set; }
    }

    public class WaybillApplyData
    {
        /// <summary>
        /// Either list may be null when its key is absent, so a reply can hold all successes, all
        /// failures, or both.
        /// </summary>
        [JsonProperty("waybill_infos")]
        public List<Waybill_info> waybill_infos { get; set; }

        [JsonProperty("err_infos")]
        public List<Err_info> err_infos { get; set; }
    }

    /// <summary>
    /// print_data and sign are held as plain strings; nothing here parses them.
    /// </summary>
    public class Waybill_info
    {
        [JsonProperty("order_id")]
        public string order_id { get; set; }

        [JsonProperty("track_no")]
        public string track_no { get; set; }
        
        [JsonProperty("print_data")]
        public string print_data { get; set; }
          
        [JsonProperty("sign")]
        public string sign { get; set; }      
    }
    /// <summary>
    /// A failure entry carrying both order_id and track_no, so it can be matched on either.
    /// </summary>
    public class Err_info
    {
        /// <summary>
        /// 交易单号
        /// </summary>        
        [JsonProperty("order_id")]
        public string order_id { get; set; }

        /// <summary>
        /// 单号
        /// </summary>        
        [JsonProperty("track_no")]
        public string track_no { get; set; }
        
        /// <summary>
        /// 错误码
        /// </summary>  
        [JsonProperty("err_code")]
        public string err_code { get; set; }

        /// <summary>
        /// 错误信息，请根据返回信息提示，检查你的请求数据是否正确
        /// </summary>  
        [JsonProperty("err_msg")]
        public string err_msg { get; set; }
    }
}
