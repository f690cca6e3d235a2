/*
 * Maps the JSON reply that lists orders with existing refunds: a wrapper object holds a list whose
 * items carry only an order number.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class CheckOrdersAfterSaleResponse : PDDResponse
    {
        /// <summary>
        /// The whole reply object sits under this key in the returned JSON.
        /// </summary>
        [JsonProperty("refund_status_check_response")]
        public RefundStatusCheckResponse Response { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Newtonsoft fills it only from a JSON member named Body.
        /// </summary>
        public string Body { get; set; }
    }
    public class RefundStatusCheckResponse
    {
        /// <summary>
        /// Each item names one order that has a refund.
        /// </summary>
        [JsonProperty("order_sns_exists_refund")]
        public IList<OrderSnsExistsRefund> OrdersNs { get; set; }

    }
    public class OrderSnsExistsRefund
    {
        [JsonProperty("order_sn")]
        public string OrderSn { get; set; }
    }
}
