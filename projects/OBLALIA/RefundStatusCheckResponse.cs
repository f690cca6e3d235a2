/*
 * Maps a refund status check reply with Newtonsoft.Json, reading the "order_sns_exists_refund"
 * array into OrdersNs as a list of order number entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
namespace OBLALIA
{
    /// <summary>
    /// 退款状态检测
    /// </summary>
    public class RefundStatusCheckResponse
    {
        /// <summary>
        /// OrderSnsExistsRefund
        /// </summary>
        [JsonProperty("order_sns_exists_refund")]
        public IList<OrderSnsExistsRefund> OrdersNs { get; set; }
    }

    /// <summary>
    /// Only "order_sn" is bound; other members of each array element are skipped under Newtonsoft's
    /// default settings.
    /// </summary>
    public class OrderSnsExistsRefund
    {
        /// <summary>
        /// 拼多多订单号
        /// </summary>
        [JsonProperty("order_sn")]
        public string OrderSn { get; set; }
    }
}
