using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA
{
    /// <summary>
    ///  售后获取订单状态响应类
    /// </summary>
    public class GetOrderStatusResponse
    {
        /// <summary>
        ///  获取订单状态
        /// </summary>
        [JsonProperty("orderStatus")]
        public OrderStatus AfterSaleOrder { get; set; }
        /// <summary>
        ///  body
        /// </summary>
        public string Body { get; set; }
    }
    /// <summary>
    ///  获取订单状态
    /// </summary>
    public class OrderStatus
    {
        /// <summary>
        ///  结果
        /// </summary>
        [JsonProperty("result")]
        public string result { get; set; }
        /// <summary>
        /// Filled from the reply's "cause" key next to "result". Both stay plain strings, and
        /// Newtonsoft leaves them null when the key is absent, so callers must null-check before
        /// comparing.
        /// </summary>
        [JsonProperty("cause")]
        public string cause { get; set; }
        /// <summary>
        ///  列表
        /// </summary>
        [JsonProperty("list")]
        public List<Order> orderSNlist { get; set; }
    }
}
