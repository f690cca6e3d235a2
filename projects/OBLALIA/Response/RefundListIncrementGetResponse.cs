/*
 * Maps the incremental refund list reply: refund_increment_get_response holds refund_list and
 * total_count, and each RefundIncrement is one after-sales record. Most fields are kept as
 * strings, including the amounts and counts, so values arrive as sent without numeric parsing.
 * Only confirm_time and created_time are parsed into DateTime by Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class RefundListIncrementGetResponse : PDDResponse
    {
        /// <summary>
        /// This property is null when the reply has no refund_increment_get_response key.
        /// </summary>
        [JsonProperty("refund_increment_get_response")]
        public RefundIncrementGetResponse RefundIncrementGetResponse { get; set; }
    }

    public class RefundIncrementGetResponse
    {

        [JsonProperty("refund_list")]
        public IList<RefundIncrement> RefundList { get; set; }

        /// <summary>
        /// TotalCount is read from the JSON as sent, not computed from RefundList.
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// ConfirmTime ignores a JSON null and then keeps default(DateTime), 0001-01-01 00:00:00.
    /// CreatedTime has no such setting, so a null created_time cannot bind to the non-nullable
    /// DateTime. UpdatedTime is a string and is not parsed. Keep the refund_amount, order_amount,
    /// discount_amount and goods_price values as strings when copying them, so that no rounding is
    /// introduced.
    /// </summary>
    public class RefundIncrement
    {
        /// <summary>
        /// 售后原因
        /// </summary>
        [JsonProperty("after_sale_reason")]
        public string AfterSaleReason { get; set; }
        /// <summary>
        /// 售后状态
        /// </summary>
        [JsonProperty("after_sales_status")]
        public string AfterSalesStatus { get; set; }
        /// <summary>
        /// 售后类型
        /// </summary>
        [JsonProperty("after_sales_type")]
        public string AfterSalesType { get; set; }
        /// <summary>
        /// 商家确认时间
        /// </summary>
        [JsonProperty("confirm_time", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime ConfirmTime { get; set; }
        /// <summary>
        /// 退款申请时间
        /// </summary>
        [JsonProperty("created_time")]
        public DateTime CreatedTime { get; set; }
        /// <summary>
        /// 卖家承担的优惠金额
        /// </summary>
        [JsonProperty("discount_amount")]
        public string DiscountAmount { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        [JsonProperty("good_image")]
        public string GoodImage { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonProperty("goods_id")]
        public string GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("goods_name")]
        public string GoodsName { get; set; }
        /// <summary>
        /// 商品个数
        /// </summary>
        [JsonProperty("goods_number")]
        public string GoodsNumber { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        [JsonProperty("goods_price")]
        public string GoodsPrice { get; set; }
        /// <summary>
        /// 售后单号
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 订单总金额
        /// </summary>
        [JsonProperty("order_amount")]
        public string OrderAmount { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonProperty("order_sn")]
        public string OrderSn { get; set; }
        /// <summary>
        /// 商品SPU ID
        /// </summary>
        [JsonProperty("outer_goods_id")]
        public string OuterGoodsId { get; set; }
        /// <summary>
        /// 外部SKU编码
        /// </summary>
        [JsonProperty("outer_id")]
        public String OuterId { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [JsonProperty("refund_amount")]
        public string RefundAmount { get; set; }
        /// <summary>
        /// SKU ID
        /// </summary>
        [JsonProperty("sku_id")]
        public string SkuId { get; set; }
        /// <summary>
        /// 闪电退状态，-2:商家线下已打款 ，-1:商家超时未处理,0:非闪电退,1:买家提交退款申请但未进入退款中,2:待商家处理退款申请,3:商家接受退款申请,4:平台处理中
        /// </summary>
        [JsonProperty("speed_refund_status")]
        public string SpeedRefundStatus { get; set; }
        /// <summary>
        /// 闪电退标记（代发退）
        /// </summary>
        [JsonProperty("speed_refund_flag")]
        public string SpeedRefundFlag { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        [JsonProperty("tracking_number")]
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 商家同意退款时间
        /// </summary>
        [JsonProperty("updated_time")]
        public string UpdatedTime { get; set; }
    }
}
