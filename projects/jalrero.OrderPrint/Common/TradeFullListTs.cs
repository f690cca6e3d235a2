using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalrero.OrderPrint.Common
{
    /// <summary>
    /// Holds a list of trade results together with a message text.
    /// </summary>
    public class TradeFullListTs
    {
        public List<TradeFullInfo> TradeFullList { get; set; }

        public string message { get; set; }
    }

    /// <summary>
    /// The JSON root key must be trade_fullinfo_get_response exactly, or
    /// trade_fullinfo_get_response stays null after deserialization.
    /// </summary>
    public class TradeFullTs
    {
        //此处对应接口返回的带有下划线的字段名，必须一致
        [JsonProperty(PropertyName = "trade_fullinfo_get_response")]
        public TradeFullInfo trade_fullinfo_get_response { get; set; }
    }

    /// <summary>
    /// Maps the object under the "trade" key of the response.
    /// </summary>
    public class TradeFullInfo
    {
        [JsonProperty(PropertyName = "trade")]
        public TradeInfo trade { get; set; }
    }

    /// <summary>
    /// Properties without JsonProperty are matched to JSON keys by their own names, which
    /// Newtonsoft.Json matches case-insensitively. Renaming a property therefore changes the key it
    /// reads. The int, long, double and bool properties cannot hold a JSON null, and deserializing
    /// null into them throws. Most amounts are kept as strings, so their decimal text is not
    /// reformatted.
    /// </summary>
    public class TradeInfo
    {

        /// <summary>
        /// 交易编号
        /// </summary>
        public long tid { get; set; }

        /// <summary>
        /// 交易编号str
        /// </summary>
        public string tid_str { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        public string seller_nick { get; set; }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyer_nick { get; set; }

        /// <summary>
        /// 交易创建时间
        /// </summary>
        public string created { get; set; }

        public string oaid { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string modified { get; set; }

        /// <summary>
        /// 调整费用
        /// </summary>
        public string adjust_fee { get; set; }

        /// <summary>
        /// 卖家支付宝账号
        /// </summary>
        public string alipay_no { get; set; }

        /// <summary>
        /// 返点积分
        /// </summary>
        public double alipay_point { get; set; }

        /// <summary>
        /// 可确认收货金额
        /// </summary>
        public string available_confirm_fee { get; set; }

        /// <summary>
        /// 买家支付宝账号
        /// </summary>
        public string buyer_alipay_no { get; set; }

        /// <summary>
        /// 买家所在地
        /// </summary>
        public string buyer_area { get; set; }

        /// <summary>
        /// 支付宝应收金额
        /// </summary>
        public string buyer_cod_fee { get; set; }

        /// <summary>
        /// 买家邮件地址
        /// </summary>
        public string buyer_email { get; set; }

        /// <summary>
        /// 买家获得积分
        /// </summary>
        public double buyer_obtain_point_fee { get; set; }

        /// <summary>
        /// 买家备注
        /// </summary>
        public string buyer_memo { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyer_message { get; set; }

        /// <summary>
        /// 买家评价状态
        /// </summary>
        public bool buyer_rate { get; set; }

        /// <summary>
        /// 货到付款服务费
        /// </summary>
        public string cod_fee { get; set; }

        public string cod_status { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public double coupon_fee { get; set; }

        /// <summary>
        /// 佣金金额
        /// </summary>
        public string commission_fee { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public string discount_fee { get; set; }

        /// <summary>
        /// 交易完成时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 卖家发货时间
        /// </summary>
        public string consign_time { get; set; }

        /// <summary>
        /// 历史邮费
        /// </summary>
        public bool his_post_fee { get; set; }

        /// <summary>
        /// 是否3D交易
        /// </summary>
        public bool is_3D { get; set; }

        /// <summary>
        /// 是否品牌特卖
        /// </summary>
        public bool is_brand_sale { get; set; }

        /// <summary>
        /// 是否代销
        /// </summary>
        public bool is_daixiao { get; set; }

        /// <summary>
        /// 是否强制物流宝发货
        /// </summary>
        public bool is_force_wlb { get; set; }

        /// <summary>
        /// 是否定向发货
        /// </summary>
        public bool is_sh_ship { get; set; }

        /// <summary>
        /// 是否旅游类型
        /// </summary>
        public bool is_lytype { get; set; }

        /// <summary>
        /// 是否分阶段发货
        /// </summary>
        public bool is_part_consign { get; set; }

        /// <summary>
        /// 是否无线订单
        /// </summary>
        public bool is_wt { get; set; }

        /// <summary>
        /// 是否为礼品
        /// </summary>
        public bool is_gift { get; set; }

        /// <summary>
        /// 商品购买数量
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 商品数字编号
        /// </summary>
        public long num_iid { get; set; }

        /// <summary>
        /// 是否预售
        /// </summary>
        public bool new_presell { get; set; }

        /// <summary>
        /// 导购编号
        /// </summary>
        public string nr_shop_guide_id { get; set; }

        /// <summary>
        /// 导购姓名
        /// </summary>
        public string nr_shop_guide_name { get; set; }

        /// <summary>
        /// 交易中的商品订单信息
        /// </summary>
        public TradeOrders orders { get; set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 买家实付金额
        /// </summary>
        public string payment { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int pcc_af { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string pic_path { get; set; }

        /// <summary>
        /// 平台补贴费用
        /// </summary>
        public string platform_subsidy_fee { get; set; }

        /// <summary>
        /// 买家使用积分，返点的积分
        /// </summary>
        public int point_fee { get; set; }

        /// <summary>
        /// 邮费
        /// </summary>
        public string post_fee { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 交易优惠信息
        /// </summary>
        public TradeDetails promotion_details { get; set; }

        /// <summary>
        /// 真实使用积分，扣除返点的积分
        /// </summary>
        public int real_point_fee { get; set; }

        /// <summary>
        /// 卖家已收金额
        /// </summary>
        public string received_payment { get; set; }

        /// <summary>
        /// 收货人的详细地址
        /// </summary>
        public string receiver_address { get; set; }

        /// <summary>
        /// 收货人的所在城市
        /// </summary>
        public string receiver_city { get; set; }

        /// <summary>
        /// 收货人的国家
        /// </summary>
        public string receiver_country { get; set; }

        /// <summary>
        /// 收货人的所在地区
        /// </summary>
        public string receiver_district { get; set; }

        /// <summary>
        /// 收货人的手机号码
        /// </summary>
        public string receiver_mobile { get; set; }

        /// <summary>
        /// 收货人的姓名
        /// </summary>
        public string receiver_name { get; set; }

        /// <summary>
        /// 收货人的所在省份
        /// </summary>
        public string receiver_state { get; set; }

        /// <summary>
        /// 收货人的所在街道
        /// </summary>
        public string receiver_town { get; set; }

        /// <summary>
        /// 收货人的邮编
        /// </summary>
        public string receiver_zip { get; set; }

        /// <summary>
        /// 卖家支付宝账号
        /// </summary>
        public string seller_alipay_no { get; set; }

        /// <summary>
        /// 卖家是否可以评价
        /// </summary>
        public bool seller_can_rate { get; set; }

        /// <summary>
        /// 卖家货到付款服务费
        /// </summary>
        public string seller_cod_fee { get; set; }

        /// <summary>
        /// 卖家邮件地址
        /// </summary>
        public string seller_email { get; set; }

        /// <summary>
        /// 卖家备注旗帜
        /// </summary>
        public int seller_flag { get; set; }

        /// <summary>
        /// 卖家手机号
        /// </summary>
        public string seller_mobile { get; set; }

        /// <summary>
        /// 卖家姓名
        /// </summary>
        public string seller_name { get; set; }

        /// <summary>
        /// 卖家评价状态
        /// </summary>
        public bool seller_rate { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string seller_memo { get; set; }

        /// <summary>
        /// 交易中的服务信息
        /// </summary>
        public TradeTags service_tags { get; set; }

        /// <summary>
        /// 服务类型
        /// </summary>
        public string service_type { get; set; }

        /// <summary>
        /// 配送方式
        /// </summary>
        public string shipping_type { get; set; }

        public string sid { get; set; }

        /// <summary>
        /// 交易的快照URL
        /// </summary>
        public string snapshot_url { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 交易来源方式
        /// </summary>
        public string trade_from { get; set; }

    }

    /// <summary>
    /// Matches the nested shape "orders": { "order": [ ... ] }, in which the list sits one level
    /// below the orders key.
    /// </summary>
    public class TradeOrders
    {
        /// <summary>
        /// 子订单对象
        /// </summary>
        public List<TradeOrder> order { get; set; }
    }

    /// <summary>
    /// 订单子订单
    /// </summary>
    public class TradeOrder
    {
        /// <summary>
        /// 子订单级订单调整金额（如调价，欢迎度活动调价，1分钱活动调价，阶梯价调价等）
        /// </summary>
        public string adjust_fee { get; set; }

        /// <summary>
        /// 买家是否已评价
        /// </summary>
        public bool buyer_rate { get; set; }

        /// <summary>
        /// 商品所属类目ID
        /// </summary>
        public int cid { get; set; }

        /// <summary>
        /// 子订单折扣金额（子订单折扣）
        /// </summary>
        public string discount_fee { get; set; }

        /// <summary>
        /// 子订单优惠金额（子订单折扣、子订单级订单调整金额、子订单积分、佣金方式的优惠、子订单网点优惠金额）
        /// </summary>
        public string divide_order_fee { get; set; }

        /// <summary>
        /// 子订单交易结束时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 是否代销
        /// </summary>
        public bool is_daixiao { get; set; }

        /// <summary>
        /// 子订单是否超卖
        /// </summary>
        public bool is_oversold { get; set; }

        /// <summary>
        /// 商品购买数量
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 商品数字ID
        /// </summary>
        public long num_iid { get; set; }

        /// <summary>
        /// 子订单编号
        /// </summary>
        public long oid { get; set; }

        /// <summary>
        /// 子订单来源,目前有以下来源:(web,html5,iphone,ipad,android,windows phone,唯品PC店铺)
        /// </summary>
        public string order_from { get; set; }

        /// <summary>
        /// 商家外部编码, 商品对应的商家外部编码, 可以和taobao.item.get.seller_sku_id. taobao.item.seller_sku.get配合使用
        /// </summary>
        public string outer_iid { get; set; }

        /// <summary>
        /// 商品SKU商家外部编码
        /// </summary>
        public string outer_sku_id { get; set; }

        /// <summary>
        /// 子订单金额（折扣价x数量）
        /// (如果不计算手续费，当退款状态是REFUND_SUCCESS退款成功时等于actual_fee)
        /// </summary>
        public string payment { get; set; }

        /// <summary>
        /// 商品图片的绝对路径
        /// </summary>
        public string pic_path { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 退款状态，能退款的状态是WAIT_SELLER_AGREE、WAIT_BUYER_RETURN_GOODS和WAIT_SELLER_CONFIRM_GOODS这三种
        /// </summary>
        public string refund_status { get; set; }

        /// <summary>
        /// 卖家是否已评价
        /// </summary>
        public bool seller_rate { get; set; }

        /// <summary>
        /// 子订单卖家类型
        /// </summary>
        public string seller_type { get; set; }

        /// <summary>
        /// 库存量单位ID
        /// </summary>
        public string sku_id { get; set; }

        /// <summary>
        /// 子订单的SKU属性名称
        /// </summary>
        public string sku_properties_name { get; set; }

        /// <summary>
        /// 交易快照URL
        /// </summary>
        public string snapshot_url { get; set; }

        /// <summary>
        /// 子订单状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 子订单应付金额（折扣价x数量+邮费）
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 部分商家承担的88VIP优惠金额（订单促销优惠金额，单位：分）
        /// </summary>
        public string part_mjz_discount { get; set; }

        /// <summary>
        /// 子订单获得的优惠券额度
        /// </summary>
        public string propoint { get; set; }

    }

    /// <summary>
    /// 促销详情
    /// </summary>
    public class TradeDetails
    {
        /// <summary>
        /// 交易优惠信息
        /// </summary>
        public List<TradeDetail> promotion_detail { get; set; }
    }

    /// <summary>
    /// 交易优惠信息
    /// </summary>
    public class TradeDetail
    {
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discount_fee { get; set; }

        /// <summary>
        /// 自增ID
        /// 淘宝后台自动生成。保证不同的活动优惠他的primary key是独立的
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 优惠详细信息
        /// </summary>
        public string promotion_desc { get; set; }

        /// <summary>
        /// 主产品带的优惠活动ID
        /// 主产品带的优惠活动ID，是由天猫平台制定的活动ID（如：满就送、满就减等…）。
        /// 当promotion_type 是梦享店铺优惠券的时候，这个字段是优惠券ID
        /// </summary>
        public string promotion_id { get; set; }

        /// <summary>
        /// 主产品带的优惠活动名称
        /// 主产品带的优惠活动名称，是由天猫平台制定的活动名称。（如：满就送、满就减等…）。
        /// 当promotion_type 是梦享店铺优惠券的时候，这个字段是优惠券名称
        /// </summary>
        public string promotion_name { get; set; }
    }

    /// <summary>
    /// 交易中的服务信息
    /// </summary>
    public class TradeTags
    {
        /// <summary>
        /// 物流服务标记信息
        /// </summary>
        public List<TradeTag> logistics_tag { get; set; }
    }

    /// <summary>
    /// logistic_service_tag_list is read as a single object, not an array. A JSON array under that
    /// key fails to deserialize into it.
    /// </summary>
    public class TradeTag
    {
        /// <summary>
        /// 物流服务标记列表
        /// </summary>
        public TradeTagList logistic_service_tag_list { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_id { get; set; }
    }

    public class TradeTagList
    {
        public List<TradeLogTag> logistic_service_tag { get; set; }
    }

    public class TradeLogTag
    {
        /// <summary>
        /// The key name is service_tage exactly as spelled. Renaming this property changes the JSON
        /// key it binds to unless a JsonProperty attribute is added.
        /// </summary>
        public string service_tage { get; set; }

        public string service_type { get; set; }
    }
}
