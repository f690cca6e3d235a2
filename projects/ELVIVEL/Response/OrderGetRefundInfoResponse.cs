using System.Collections.Generic;
using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    /// <summary>
    /// OrderGetRefundInfoResponse
    /// </summary>
    public class OrderGetRefundInfoResponse : GALLATORResponse
    {
        /// <summary>
        /// 接口请求返回的数据
        /// </summary>
        [JsonProperty("data")]
        public orderRefundInfo Data { get; set; }
    }

    /// <summary>
    /// 退款信息
    /// </summary>
    public class orderRefundInfo
    {
        /// <summary>
        /// 订单查看id字符串，可以通过订单详情接口获取完整的数据
        /// </summary>
        [JsonProperty("order_view_id")]
        public string OrderViewId { get; set; }

        /// <summary>
        /// 退款记录列表
        /// </summary>
        [JsonProperty("refund_record_list")]
        public List<refund_record> RefundRecordList { get; set; }
    }

    /// <summary>
    /// 退款记录
    /// </summary>
    public class refund_record
    {
        /// <summary>
        /// 退款单Id
        /// </summary>
        [JsonProperty("refund_id")]
        public string RefundId { get; set; }

        /// <summary>
        /// 申请时间
        /// </summary>
        [JsonProperty("apply_time")]
        public int ApplyTime { get; set; }

        /// <summary>
        /// 商家处理时间
        /// </summary>
        [JsonProperty("deal_time")]
        public int DealTime { get; set; }

        /// <summary>
        /// 买家申请理由
        /// </summary>
        [JsonProperty("apply_reason")]
        public string ApplyReason { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [JsonProperty("refund_total")]
        public decimal RefundTotal { get; set; }

        /// <summary>
        /// 退款状态
        /// </summary>
        [JsonProperty("refund_status")]
        public int RefundStatus { get; set; }

        /// <summary>
        /// 退款的物品列表
        /// </summary>
        [JsonProperty("refund_product_list")]
        public List<refund_product> RefundProductList { get; set; }
    }

    /// <summary>
    /// 退款物品
    /// </summary>
    public class refund_product
    {
        /// <summary>
        /// 统一物品Id
        /// </summary>
        [JsonProperty("spu_id")]
        public string SpuId { get; set; }

        /// <summary>
        /// 统一物品名称
        /// </summary>
        [JsonProperty("spu_name")]
        public string SpuName { get; set; }

        /// <summary>
        /// 统一物品规格描述
        /// </summary>
        [JsonProperty("product_spec")]
        public string ProductSpec { get; set; }

        /// <summary>
        /// 统一物品规格Id
        /// </summary>
        [JsonProperty("sku_id")]
        public string SkuId { get; set; }

        /// <summary>
        /// 售货系统，商品规格编码
        /// </summary>
        [JsonProperty("sku_code")]
        public string SkuCode { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        [JsonProperty("product_count")]
        public int ProductCount { get; set; }
    }
}
