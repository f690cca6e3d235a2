/*
 * Maps a refund reply: total_count becomes TotalCount, and refund_list becomes a list of
 * RefundList entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA
{
    public class RefundIncrementGetResponse
    {
        /// <summary>
        /// 退货总数
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        /// <summary>
        /// 退货列表
        /// </summary>
        [JsonProperty("refund_list")]
        public IList<RefundList> RefundList { get; set; }
    }
}
