using System.Collections.Generic;
using Newtonsoft.Json;
using RALVENIX.Api.Response;
using RALVENIX.Object.Order;

namespace RALVENIX.response
{
    /// <summary>
    /// 未发货订单列表（mt.order.undeliver.list.get）的响应。
    /// </summary>
    public class GetUnDeliverOrderResponse : MTResponse
    {
        /// <summary>
        /// payload
        /// </summary>
        [JsonProperty("payload")]
        public OrderDomain UnDeliverOrder { get; set; }
    }

    /// <summary>
    /// 单个货品详情的响应。
    /// </summary>
    public class GoodsInformationGetResponse : MTResponse
    {
        /// <summary>
        /// payload
        /// </summary>
        [JsonProperty("payload")]
        public Good Goods { get; set; }
    }

    /// <summary>
    /// 订单状态。
    /// </summary>
    public class OrderStatusDomain
    {
        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        [JsonProperty("process_status")]
        public string ProcessStatus { get; set; }

        [JsonProperty("refund_status")]
        public string RefundStatus { get; set; }
    }
}
