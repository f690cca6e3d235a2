using Newtonsoft.Json;
using System.Collections.Generic;

namespace RALVENIX.Object.Order
{
    /// <summary>
    /// An order as returned by the order list. Property names differ from JSON keys in places:
    /// Status binds process_status and Address binds address_detail, so a rename must keep the
    /// JsonProperty attributes. Every value is a string; success_time, create_at, update_at and
    /// ship_deadline are Unix timestamps that need parsing before comparison. Line amounts in Goods
    /// are in fen: goods_unit_price "1990" with goods_quantity "2" gives 3980 fen, 39.80 yuan.
    /// payment_total is goods price plus shipping, so taking away payment_express leaves the goods
    /// part. When a refund refers to an order that does not exist, goods_id and goods_sku_id come
    /// back as -1, so treat that as no match rather than as a real id. Inside namespace
    /// RALVENIX.Object, the bare name Order resolves to the namespace, not to this class.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// 订单主号
        /// </summary>
        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        /// <summary>
        /// 流程状态
        /// </summary>
        [JsonProperty("process_status")]
        public string Status { get; set; }

        /// <summary>
        /// 售后状态： 0-无售后 1-部分售后 2-全部售后
        /// </summary>
        [JsonProperty("refund_status")]
        public string RefundStatus { get; set; }

        /// <summary>
        /// 支付成功时间，Unix时间戳
        /// </summary>
        [JsonProperty("success_time")]
        public string SuccessTime { get; set; }

        /// <summary>
        /// 订单初始化时间，Unix时间戳
        /// </summary>
        [JsonProperty("create_at")]
        public string CreateAt { get; set; }

        /// <summary>
        /// 订单最后修改时间，Unix时间戳
        /// </summary>
        [JsonProperty("update_at")]
        public string UpdateAt { get; set; }

        /// <summary>
        /// 收货区详细信息
        /// </summary>
        [JsonProperty("country")]
        public string Country { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        [JsonProperty("province")]
        public string Province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        [JsonProperty("city")]
        public string City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        [JsonProperty("district")]
        public string District { get; set; }

        /// <summary>
        /// 街道
        /// </summary>
        [JsonProperty("street")]
        public string Street { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        [JsonProperty("address_detail")]
        public string Address { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        [JsonProperty("receiver_name")]
        public string ReceiverName { get; set; }

        /// <summary>
        /// 收货人手机号
        /// </summary>
        [JsonProperty("receiver_tel")]
        public string ReceiverTel { get; set; }

        /// <summary>
        /// 支付总金额（总价格+运费）
        /// </summary>
        [JsonProperty("payment_total")]
        public string PaymentTotal { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        [JsonProperty("payment_express")]
        public string PaymentExpress { get; set; }

        /// <summary>
        /// 美团平台优惠
        /// </summary>
        [JsonProperty("payment_system_discount")]
        public string PaymentSystemDiscount { get; set; }

        /// <summary>
        /// 商家优惠
        /// </summary>
        [JsonProperty("payment_mall_discount")]
        public string PaymentMallDiscount { get; set; }

        /// <summary>
        /// 发货截止时间，Unix时间戳
        /// </summary>
        [JsonProperty("ship_deadline")]
        public string ShipDeadline { get; set; }

        /// <summary>
        /// 支付方式：blank-未知;RMB-人民币,WXP-微信支付,ALP-支付宝
        /// </summary>
        [JsonProperty("payment_money_type")]
        public string PaymentMoneyType { get; set; }

        /// <summary>
        /// 美团用户订单备注
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 买家备注
        /// </summary>
        [JsonProperty("buyer_remark")]
        public string BuyerRemark { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        [JsonProperty("goods_list")]
        public List<Goods> GoodsList { get; set; }
    }

    /// <summary>
    /// 商品列表
    /// </summary>
    public class Goods
    {
        /// <summary>
        /// 商品图片地址
        /// </summary>
        [JsonProperty("goods_icon")]
        public string GoodsIcon { get; set; }

        /// <summary>
        /// 商品该单位数量(例如： 1份、500克)
        /// </summary>
        [JsonProperty("goods_spec_desc")]
        public string GoodsSpecDesc { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        [JsonProperty("goods_quantity")]
        public string GoodsQuantity { get; set; }

        /// <summary>
        /// 美团方订单中的goods_id（若订单不存在，则退款的时候，此值为-1）
        /// </summary>
        [JsonProperty("goods_id")]
        public string GoodsId { get; set; }

        /// <summary>
        /// 美团方订单中的goods_sku_id（若订单不存在，则退款的时候，此值为-1）
        /// </summary>
        [JsonProperty("goods_sku_id")]
        public string GoodsSkuId { get; set; }

        /// <summary>
        /// sku对应的外部编码（商家后台显示的商家编码）
        /// </summary>
        [JsonProperty("out_sku_sn")]
        public string OutSkuSn { get; set; }

        /// <summary>
        /// 外部编码（商家后台显示的商家编码）
        /// </summary>
        [JsonProperty("out_goods_sn")]
        public string OutGoodsSn { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("goods_name")]
        public string GoodsName { get; set; }


        /// <summary>
        ///  商品单价(单位：分)
        /// </summary>
        [JsonProperty("goods_unit_price")]
        public string GoodsUnitPrice { get; set; }

        /// <summary>
        ///  是否预售(0为非预售，1为预售)
        /// </summary>
        [JsonProperty("is_pre_sale")]
        public string IsPreSale { get; set; }
    }

}
