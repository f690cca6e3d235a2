/*
 * Maps the airway bill reply from JSON using Newtonsoft attributes. The reply has a list of result
 * entries, each with a count and its pairs of order number and bill number. It also has a list of
 * per-order errors, each with a code and a description, and a list of batch_result entries.
 */
using ShopeeSDK;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ShopeeSDK.Response
{
    public class GetAirwayBillResponse : ShopeeResponse
    {
        public string body { set; get; }

        [JsonProperty("result")]
        public List<result> result { set; get; }

        /// <summary>
        /// 失败信息
        /// </summary>
        [JsonProperty("errors")]
        public List<errors> errors { set; get; }

        [JsonProperty("batch_result")]
        public List<batch_result> batch_result { set; get; }
    }
    public class result
    {
        /// <summary>
        /// 成功
        /// </summary>
        [JsonProperty("total_count")]
        public string total_count { set; get; }
        [JsonProperty("airway_bills")]
        public List<airway_bills> airway_bills { set; get; }
    }
    public class airway_bills {
        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonProperty("ordersn")]
        public string ordersn { set; get; }

        /// <summary>
        /// 运单编号
        /// </summary>
        [JsonProperty("airway_bill")]
        public string airway_bill { set; get; }
    
    }
    public class errors
    {
        /// <summary>
        /// 失败的
        /// </summary>
        [JsonProperty("ordersn")]
        public string ordersn { set; get; }

        [JsonProperty("error_code")]
        public string error_code { set; get; }

        [JsonProperty("error_description")]
        public string error_description { set; get; }

    }
    /// <summary>
    /// Here total_count, airway_bills and errors are all held as strings, unlike the typed lists
    /// that carry the same JSON names on result and on the response itself.
    /// </summary>
    public class batch_result
    {
        [JsonProperty("total_count")]
        public string total_count { set; get; }

        [JsonProperty("airway_bills")]
        public string airway_bills { set; get; }

        [JsonProperty("errors")]
        public string errors { set; get; }
    }
    
}
