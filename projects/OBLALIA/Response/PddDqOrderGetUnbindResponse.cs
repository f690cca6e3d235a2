/*
 * Maps the pdd.dq.order.getunbind reply: the top level has success, errorCode and errorMsg in
 * camelCase, and result holds dq_items, each with its unbind_list. Nested keys are snake_case.
 */
using System.Collections.Generic;

namespace OBLALIA.Response
{
    using Newtonsoft.Json;

    /// <summary>
    ///     pdd.dq.order.getunbind response.
    /// </summary>
    public class DqOrderGetUnbindResponse : PDDResponse
    {
        /// <summary>
        ///     success
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorMsg")]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// Result stays null when the JSON has no result key, and Success stays false when success
        /// is missing.
        /// </summary>
        [JsonProperty("result")]
        public Result Result { get; set; }
    }

    public class Result
    {
        [JsonProperty("result_desc")]
        public string Result_Desc { get; set; }

        [JsonProperty("dq_items")]
        public IList<DqItem> DqItems { get; set; }
    }
    
    public class DqItem
    {
        [JsonProperty("dq_id")]
        public string DqId { get; set; }

        [JsonProperty("nick_name")]
        public string NickName { get; set; }

        [JsonProperty("unbind_list")]
        public IList<Unbind> UnBindList { get; set; }
    }

    public class Unbind
    {
        /// <summary>
        /// after_sales_status and mall_id bind to int, so the JSON must give numbers or numeric
        /// strings; a null there fails deserialization.
        /// </summary>
        [JsonProperty("after_sales_status")]
        public int AfterSalesStatus { get; set; }

        [JsonProperty("mall_id")]
        public int MallId { get; set; }

        [JsonProperty("order_sn")]
        public string OrderSn { get; set; }

        [JsonProperty("create_time")]
        public string CreateTime { get; set; }
    }
}
