/*
 * Maps the cursor list reply. The JSON "data" object becomes an OrderListData, whose orderList
 * reuses OrderDetailData from the detail reply. Every paging field is kept as a string, including
 * times and sizes.
 */
using KSSDK.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace KSSDK.Response
{
    public class OpenOrderCursorListResponse : KSResponse
    {
        /// <summary>
        /// Data stays null when the reply has no "data" key.
        /// </summary>
        [JsonProperty("data")]
        public OrderListData Data { get; set; }
    }

    public class OrderListData
    {
        /// <summary>
        /// 每页记录数
        /// </summary>
        [JsonProperty("pageSize")]
        public string pageSize { get; set; }

        /// <summary>
        /// 请求时间的起始时间
        /// </summary>
        [JsonProperty("beginTime")]
        public string beginTime { get; set; }

        /// <summary>
        /// 请求时间的截至时间
        /// </summary>
        [JsonProperty("endTime")]
        public string endTime { get; set; }

        /// <summary>
        /// 分页游标
        /// </summary>
        [JsonProperty("cursor")]
        public string cursor { get; set; }

        /// <summary>
        /// 订单数据集合
        /// </summary>
        [JsonProperty("orderList")]
        public List<OrderDetailData> orderList { get; set; }
    }

}
