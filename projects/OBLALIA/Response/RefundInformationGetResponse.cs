/*
 * Maps an after-sales refund record onto typed properties: its status and type codes, amounts,
 * order and express numbers, and times.
 */
using Newtonsoft.Json;
using System;

namespace OBLALIA.Response
{
    /// <summary>
    /// Each JsonProperty here sits on the response class itself, not under a wrapper property, so
    /// fields are matched at the level the parser deserializes. Id, ConfirmTime and RecreatedAt are
    /// 64-bit; amounts and counts are 32-bit ints; ExpireTime is kept as text.
    /// </summary>
    public class RefundInformationGetResponse : PDDResponse
    {
        [JsonProperty("after_sales_reason")]
        public string AfterSalesReason { get; set; }

        [JsonProperty("after_sales_status")]
        public int AfterSalesStatus { get; set; }

        [JsonProperty("after_sales_type")]
        public int AfterSalesType { get; set; }

        [JsonProperty("confirm_time")]
        public Int64 ConfirmTime { get; set; }

        [JsonProperty("discount_amount")]
        public int DiscountAmount { get; set; }

        [JsonProperty("express_no")]
        public string ExpressNo { get; set; }

        [JsonProperty("goods_number")]
        public int GoodsNumber { get; set; }

        [JsonProperty("goods_price")]
        public int GoodsPrice { get; set; }

        [JsonProperty("id")]
        public Int64 Id { get; set; }

        [JsonProperty("order_amount")]
        public int OrderAmount { get; set; }

        [JsonProperty("order_sn")]
        public string OrderSn { get; set; }

        [JsonProperty("recreated_at")]
        public Int64 RecreatedAt { get; set; }

        [JsonProperty("refund_amount")]
        public int RefundAmount { get; set; }

        [JsonProperty("shipping_status")]
        public int ShippingStatus { get; set; }

        [JsonProperty("speed_refund_flag")]
        public int SpeedRefundFlag { get; set; }

        [JsonProperty("expire_time")]
        public string ExpireTime { get; set; }
    }
}
