using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    /// <summary>
    /// Order fields sit at Data.ShopOrderDetail.
    /// </summary>
    public class NewOrderDetailResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public OrderData Data { get; set; }
    }
    /// <summary>
    /// A missing shop_order_detail reads as null.
    /// </summary>
    public class OrderData
    {
        /// <summary>
        /// The detail can be null; check before use.
        /// </summary>
        [JsonProperty("shop_order_detail")]
        public ShopOrderDetail ShopOrderDetail { get; set; }
    }
    //订单详情
    public class ShopOrderDetail
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        [JsonProperty("shop_id")]
        public long shop_id { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        [JsonProperty("shop_name")]
        public string shop_name { get; set; }

        /// <summary>
        /// 店铺OpenID
        /// </summary>
        [JsonProperty("open_id")]
        public string open_id { get; set; }

        /// <summary>
        /// 父订单号
        /// </summary>
        [JsonProperty("order_id")]
        public string order_id { get; set; }

        /// <summary>
        /// 订单层级
        /// </summary>
        [JsonProperty("order_level")]
        public long order_level { get; set; }

        /// <summary>
        /// 业务线
        /// </summary>
        [JsonProperty("biz")]
        public long biz { get; set; }

        /// <summary>
        /// 业务线名称
        /// </summary>
        [JsonProperty("biz_desc")]
        public string biz_desc { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [JsonProperty("order_type")]
        public long order_type { get; set; }

        /// <summary>
        /// 订单类型名称  
        /// </summary>
        [JsonProperty("order_type_desc")]
        public string order_type_desc { get; set; }

        /// <summary>
        /// 交易模式
        /// </summary>
        [JsonProperty("trade_type")]
        public long trade_type { get; set; }

        /// <summary>
        /// 交易模式名称
        /// </summary>
        [JsonProperty("trade_type_desc")]
        public string trade_type_desc { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [JsonProperty("order_status")]
        public long order_status { get; set; }

        /// <summary>
        /// 订单状态描述
        /// </summary>
        [JsonProperty("order_status_desc")]
        public string order_status_desc { get; set; }

        /// <summary>
        /// 主流程状态
        /// </summary>
        [JsonProperty("main_status")]
        public long main_status { get; set; }

        /// <summary>
        /// 主流程状态描述
        /// </summary>
        [JsonProperty("main_status_desc")]
        public string main_status_desc { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        [JsonProperty("pay_time")]
        public long pay_time { get; set; }

        /// <summary>
        /// 超时未支付订单取消时间
        /// </summary>
        [JsonProperty("order_expire_time")]
        public long order_expire_time { get; set; }

        /// <summary>
        /// 订单完成时间
        /// </summary>
        [JsonProperty("finish_time")]
        public long finish_time { get; set; }

        /// <summary>
        /// 订单创建时间
        /// </summary>
        [JsonProperty("create_time")]
        public long create_time { get; set; }

        /// <summary>
        /// 订单更新时间
        /// </summary>
        [JsonProperty("update_time")]
        public long update_time { get; set; }

        /// <summary>
        /// 取消原因
        /// </summary>
        [JsonProperty("cancel_reason")]
        public  string cancel_reason { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        [JsonProperty("buyer_words")]
        public  string buyer_words { get; set; }

        /// <summary>
        /// 订单卖家备注
        /// </summary>
        [JsonProperty("seller_words")]
        public  string seller_words { get; set; }

        /// <summary>
        /// 渠道类型
        /// </summary>
        [JsonProperty("b_type")]
        public long b_type { get; set; }

        /// <summary>
        /// 渠道描述
        /// </summary>
        [JsonProperty("b_type_desc")]
        public string b_type_desc { get; set; }

        /// <summary>
        /// 二级渠道类型
        /// </summary>
        [JsonProperty("sub_b_type")]
        public long sub_b_type { get; set; }
 
        /// <summary>
        /// 二级渠道描述
        /// </summary>
        [JsonProperty("sub_b_type_desc")]
        public string sub_b_type_desc { get; set; }

        /// <summary>
        /// 具体某个小程序的ID
        /// </summary>
        [JsonProperty("app_id")]
        public long app_id { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        [JsonProperty("pay_type")]
        public long pay_type { get; set; }

        /// <summary>
        /// 支付单号
        /// </summary>
        [JsonProperty("channel_payment_no")]
        public string channel_payment_no { get; set; }

        /// <summary>
        /// 商品金额
        /// </summary>
        [JsonProperty("order_amount")]
        public long order_amount { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        [JsonProperty("pay_amount")]
        public long pay_amount { get; set; }

        /// <summary>
        /// 实付运费
        /// </summary>
        [JsonProperty("post_amount")]
        public long post_amount { get; set; }

        /// <summary>
        /// 实付保价费用
        /// </summary>
        [JsonProperty("post_insurance_amount")]
        public long post_insurance_amount { get; set; }

        /// <summary>
        /// 改价金额变化量
        /// </summary>
        [JsonProperty("modify_amount")]
        public long modify_amount { get; set; }

        /// <summary>
        /// 改价运费金额变化量
        /// </summary>
        [JsonProperty("modify_post_amount")]
        public long modify_post_amount { get; set; }

        /// <summary>
        /// 优惠总金额，单位：【分】
        /// </summary>
        [JsonProperty("promotion_amount")]
        public long promotion_amount { get; set; }

        /// <summary>
        /// 店铺承担的优惠金额，单位：【分】
        /// </summary>
        [JsonProperty("promotion_shop_amount")]
        public long promotion_shop_amount { get; set; }

        /// <summary>
        /// 平台承担的优惠金额，单位：【分】
        /// </summary>
        [JsonProperty("promotion_platform_amount")]
        public long promotion_platform_amount { get; set; }

        /// <summary>
        /// 商家承担的成本金额，单位：【分】
        /// </summary>
        [JsonProperty("shop_cost_amount")]
        public long shop_cost_amount { get; set; }

        /// <summary>
        /// 平台承担的成本金额，单位：【分】
        /// </summary>
        [JsonProperty("platform_cost_amount")]
        public long platform_cost_amount { get; set; }

        /// <summary>
        /// 达人承担的优惠金额，单位：【分】
        /// </summary>
        [JsonProperty("promotion_talent_amount")]
        public long promotion_talent_amount { get; set; }

        /// <summary>
        /// 支付优惠金额，单位：【分】
        /// </summary>
        [JsonProperty("promotion_pay_amount")]
        public long promotion_pay_amount { get; set; }

        /// <summary>
        /// 商家应收金额，单位：【分】
        /// </summary>
        [JsonProperty("shop_receivable_amount")]
        public long shop_receivable_amount { get; set; }

        /// <summary>
        /// 收件人电话号码
        /// </summary>
        [JsonProperty("post_tel")]
        public string post_tel { get; set; }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        [JsonProperty("post_receiver")]
        public string post_receiver { get; set; }

        /// <summary>
        /// 加密收货人电话
        /// </summary>
        [JsonProperty("encrypt_post_tel")]
        public string encrypt_post_tel { get; set; }

        /// <summary>
        /// 加密收货人姓名
        /// </summary>
        [JsonProperty("encrypt_post_receiver")]
        public string encrypt_post_receiver { get; set; }

        /// <summary>
        /// 收件人地址
        /// </summary>
        [JsonProperty("post_addr")]
        public OrderAddr post_addr { get; set; }

        /// <summary>
        /// 预计发货时间
        /// </summary>
        [JsonProperty("exp_ship_time")]
        public long exp_ship_time { get; set; }

        /// <summary>
        /// 订单发货时间
        /// </summary>
        [JsonProperty("ship_time")]
        public long ship_time { get; set; }

        /// <summary>
        /// 物流信息
        /// </summary>
        [JsonProperty("logistics_info")]
        public List<OrderLogisticsInfo> logistics_info { get; set; }

        /// <summary>
        /// 营销活动详情
        /// </summary>
        [JsonProperty("promotion_detail")]
        public  PromotionDetail promotion_detail { get; set; }

        /// <summary>
        /// 商品信息
        /// </summary>
        [JsonProperty("sku_order_list")]
        public List<SkuOrderList> sku_order_list { get; set; }

        /// <summary>
        /// 卖家备注星级
        /// </summary>
        [JsonProperty("seller_remark_stars")]
        public int seller_remark_stars { get; set; }

        /// <summary>
        /// 订单阶段
        /// </summary>
        [JsonProperty("order_phase_list")]
        public  List<OrderPhaseList> order_phase_list { get; set; }
           
        /// <summary>
        /// An extra buyer or shop id next to open_id and user_id_info.
        /// </summary>
        [JsonProperty("doudian_open_id")]
        public string doudian_open_id { get; set; }

        /// <summary>
        /// 序列号列表
        /// </summary>
        [JsonProperty("serial_number_list")]
        public List<string> serial_number_list { get; set; }

        /// <summary>
        /// 红包总金额
        /// </summary>
        [JsonProperty("promotion_redpack_amount")]
        public int promotion_redpack_amount { get; set; }

        /// <summary>
        /// 平台承担的红包金额
        /// </summary>
        [JsonProperty("promotion_redpack_platform_amount")]
        public int promotion_redpack_platform_amount { get; set; }

        /// <summary>
        /// 达人承担的红包金额
        /// </summary>
        [JsonProperty("promotion_redpack_talent_amount")]
        public int promotion_redpack_talent_amount { get; set; }

        /// <summary>
        /// 买家标识
        /// </summary>
        [JsonProperty("user_id_info")]
        public UserIdInfo user_id_info { get; set; }

        /// <summary>
        /// 预约发货时间
        /// </summary>
        [JsonProperty("appointment_ship_time")]
        public int appointment_ship_time { get; set; }

        /// <summary>
        /// 懂车帝自定义字典字段
        /// </summary>
        [JsonProperty("d_car_shop_biz_data")]
        public DCarShopBizData d_car_shop_biz_data { get; set; }

        /// <summary>
        /// 订单标识集合
        /// </summary>
        [JsonProperty("shop_order_tag_ui")]
        public List<ShopOrderTagUI> shop_order_tag_ui { get; set; }

        /// <summary>
        /// 总优惠金额
        /// </summary>
        [JsonProperty("total_promotion_amount")]
        public int total_promotion_amount { get; set; }

        /// <summary>
        /// 运费原价
        /// </summary>
        [JsonProperty("post_origin_amount")]
        public int post_origin_amount { get; set; }

        /// <summary>
        /// 运费优惠金额
        /// </summary>
        [JsonProperty("post_promotion_amount")]
        public int post_promotion_amount { get; set; }
    }
}
