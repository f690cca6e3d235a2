using KSSDK.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace KSSDK.Response
{
    /// <summary>
    /// Wraps a single order's details under the JSON key "data".
    /// </summary>
    public class OpenOrderDetailResponse : KSResponse
    {
        [JsonProperty("data")]
        public OrderDetailData Data { get; set; }
    }

    /// <summary>
    /// Detail for one order. The same type is used for each element of OrderListData.orderList, so
    /// list pages and the detail call share one shape. Any section missing from the JSON stays
    /// null, so check each one before use. Refunds and logistics entries are lists because an order
    /// can hold several of each, and either list can be null as well as empty.
    /// </summary>
    public class OrderDetailData
    {
        /// <summary>
        /// 订单的基本信息
        /// </summary>
        [JsonProperty("orderBaseInfo")]
        public OrderBaseInfo orderBaseInfo { get; set; }

        /// <summary>
        /// 商品信息
        /// </summary>
        [JsonProperty("orderItemInfo")]
        public OrderItemInfo orderItemInfo { get; set; }

        /// <summary>
        /// 售后状态
        /// </summary>
        [JsonProperty("orderRefundList")]
        public List<OrderRefundInfo> orderRefundList { get; set; }

        /// <summary>
        /// 物流信息
        /// </summary>
        [JsonProperty("orderLogisticsInfo")]
        public List<OrderLogisticsInfo> orderLogisticsInfo { get; set; }

        /// <summary>
        /// 订单备注信息
        /// </summary>
        [JsonProperty("orderNote")]
        public OrderNote orderNote { get; set; }

        /// <summary>
        /// 收获信息
        /// </summary>
        [JsonProperty("orderAddress")]
        public OrderAddressInfo orderAddress { get; set; }

        /// <summary>
        /// 订单标记信息
        /// </summary>
        [JsonProperty("orderFlag")]
        public OrderFlagCode orderFlag { get; set; }

    }

    /// <summary>
    /// Basic order fields. Every value, including amounts, times and status codes, is kept as a
    /// string, so callers must parse them themselves and handle empty or null input. Amounts are in
    /// fen: a totalFee of "1990" is 19.90 in yuan. Timestamps arrive as strings, and their unit is
    /// not fixed by this type. When preSale is empty or "0" the order is not a presale order, so
    /// the check must cover both cases, not just "0". status holds the names listed in its comment,
    /// not numbers.
    /// </summary>
    public class OrderBaseInfo
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        [JsonProperty("oid")]
        public string oid { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        [JsonProperty("payTime")]
        public string payTime { get; set; }

        /// <summary>
        /// 买家头像地址
        /// </summary>
        [JsonProperty("buyerImage")]
        public string buyerImage { get; set; }

        /// <summary>
        /// 买家的OpendId
        /// </summary>
        [JsonProperty("buyerOpenId")]
        public string buyerOpenId { get; set; }

        /// <summary>
        /// 买家昵称
        /// </summary>
        [JsonProperty("buyerNick")]
        public string buyerNick { get; set; }

        /// <summary>
        /// 卖家OpendId
        /// </summary>
        [JsonProperty("sellerOpenId")]
        public string sellerOpenId { get; set; }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        [JsonProperty("sellerNick")]
        public string sellerNick { get; set; }

        /// <summary>
        /// 基础运费 单位：分
        /// </summary>
        [JsonProperty("expressFee")]
        public string expressFee { get; set; }

        /// <summary>
        /// 优惠金额 单位：分
        /// </summary>
        [JsonProperty("discountFee")]
        public string discountFee { get; set; }

        /// <summary>
        /// 支付金额 单位：分
        /// </summary>
        [JsonProperty("totalFee")]
        public string totalFee { get; set; }

        /// <summary>
        /// 订单状态
        /// (取消订单=PAID_CANCEL 等待出库=WAIT_DELIVERY 等待订单签收=WAIT_CONSIGN 等待评论=WAIT_COMMENT)
        /// </summary>
        [JsonProperty("status")]
        public string status { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        [JsonProperty("sendTime")]
        public string sendTime { get; set; }

        /// <summary>
        /// 退款时间
        /// </summary>
        [JsonProperty("refundTime")]
        public string refundTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("createTime")]
        public string createTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [JsonProperty("updateTime")]
        public string updateTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty("remark")]
        public string remark { get; set; }

        /// <summary>
        /// 快手物流承诺推送日期： 1 承诺当天发货 2 承诺次日发货
        /// </summary>
        [JsonProperty("theDayOfDeliverGoodsTime")]
        public string theDayOfDeliverGoodsTime { get; set; }

        /// <summary>
        /// 有效快手物流承诺时间时间戳
        /// </summary>
        [JsonProperty("promiseTimeStampOfDelivery")]
        public string promiseTimeStampOfDelivery { get; set; }

        /// <summary>
        /// 活动类型
        /// 1：优惠券
        /// 2：团活动
        /// 3：红包专享
        /// 4：表单营销
        /// </summary>
        [JsonProperty("activityType")]
        public string activityType { get; set; }

        /// <summary>
        /// CPS 类型
        /// 0-非 CPS 订单
        /// 1-CPS 订单
        /// </summary>
        [JsonProperty("cpsType")]
        public string cpsType { get; set; }

        /// <summary>
        /// 物流有效承诺时间
        /// </summary>
        [JsonProperty("validPromiseShipmentTimeStamp")]
        public string validPromiseShipmentTimeStamp { get; set; }

        /// <summary>
        /// 是否是预售订单：1--预售订单 空或者0:非预售订单
        /// </summary>
        [JsonProperty("preSale")]
        public string preSale { get; set; }

        /// <summary>
        /// 收货时间
        /// </summary>
        [JsonProperty("recvTime")]
        public string recvTime { get; set; }

        /// <summary>
        /// 商品详情：折扣价类型，
        /// 1-拼团价
        /// 2-优惠券
        /// 3-红包
        /// 4-表单
        /// 10-直降
        /// 11-限时折扣
        /// 100-服务采购折扣
        /// </summary>
        [JsonProperty("coType")]
        public string coType { get; set; }

        /// <summary>
        /// BUYER_FEEDBACK_HYPING=1 //买家评价好评
        /// BUYER_FEEDBACK_NORMAL= 2 //买家评价中评
        /// BUYER_FEEDBACK_BAD = 3 //买家评价差评
        /// BUYER_NO_FEEDBACK =4 //买家未评价
        /// </summary>
        [JsonProperty("commentStatus")]
        public string commentStatus { get; set; }

    }

    /// <summary>
    /// Line-item data for the order. num, the prices and discountFee are all strings, with money in
    /// fen. For example, price "500" and num "3" come to 1500 fen, which is 15.00 yuan, before any
    /// other adjustment. itemType "3" marks a free gift. itemPrevInfo is filled in only when the
    /// item replaced another through a trade-in, and is null otherwise, so guard it before reading
    /// its fields.
    /// </summary>
    public class OrderItemInfo
    {
        /// <summary>
        /// 快手商品Id
        /// </summary>
        [JsonProperty("skuId")]
        public string skuId { get; set; }

        /// <summary>
        /// 外部商品Id
        /// </summary>
        [JsonProperty("relSkuId")]
        public string relSkuId { get; set; }

        /// <summary>
        /// 快手商品描述
        /// </summary>
        [JsonProperty("skuDesc")]
        public string skuDesc { get; set; }

        /// <summary>
        /// 快手商品标题
        /// </summary>
        [JsonProperty("skuNick")]
        public string skuNick { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        [JsonProperty("itemId")]
        public string itemId { get; set; }

        /// <summary>
        /// 外部单品Id
        /// </summary>
        [JsonProperty("relItemId")]
        public string relItemId { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        [JsonProperty("itemTitle")]
        public string itemTitle { get; set; }

        /// <summary>
        /// 商品链接
        /// </summary>
        [JsonProperty("itemLinkUrl")]
        public string itemLinkUrl { get; set; }

        /// <summary>
        /// 商品主图链接
        /// </summary>
        [JsonProperty("itemPicUrl")]
        public string itemPicUrl { get; set; }

        /// <summary>
        /// 购买个数
        /// </summary>
        [JsonProperty("num")]
        public string num { get; set; }

        /// <summary>
        /// 单品原价 单位：分
        /// </summary>
        [JsonProperty("originalPrice")]
        public string originalPrice { get; set; }

        /// <summary>
        /// 优惠金额 单位：分
        /// </summary>
        [JsonProperty("discountFee")]
        public string discountFee { get; set; }

        /// <summary>
        /// 购买单价 单位：分
        /// </summary>
        [JsonProperty("price")]
        public string price { get; set; }

        /// <summary>
        /// 单品类型
        /// 0--普通商品 3--赠品
        /// </summary>
        [JsonProperty("itemType")]
        public string itemType { get; set; }

        /// <summary>
        /// 被换购的商品信息
        /// </summary>
        [JsonProperty("itemPrevInfo")]
        public OrderItemPrevInfo itemPrevInfo { get; set; }

        /// <summary>
        /// 商品的属性值编码串
        /// </summary>
        [JsonProperty("goodsCode")]
        public string goodsCode { get; set; }

        /// <summary>
        /// 商品仓库编码
        /// </summary>
        [JsonProperty("warehouseCode")]
        public string warehouseCode { get; set; }

        /// <summary>
        /// 订单明细Id
        /// </summary>
        [JsonProperty("orderItemId")]
        public string orderItemId { get; set; }
    }

    /// <summary>
    /// One after-sales record per refund. refundStatus is a numeric code in string form and must be
    /// compared as a string, for example "12", not the number 12. The codes are not contiguous:
    /// they skip 7 to 11, and 999 means closed, so a range check will misclassify them. Map them
    /// explicitly instead.
    /// </summary>
    public class OrderRefundInfo
    {
        /// <summary>
        /// 退款单Id
        /// </summary>
        [JsonProperty("refundId")]
        public string refundId { get; set; }

        /// <summary>
        /// 退货状态：
        /// 1 退货创建
        /// 2 退货审核通过
        /// 3 退货审核不通过
        /// 4 退货物流揽收
        /// 5 退货入库
        /// 6 退货财务审核
        /// 12 退款成功
        /// 13 退款失败
        /// 14 退款财务审核不通过
        /// 15 退款待商家上传凭证
        /// 16 退款待商家确认
        /// 17 快采退款等待揽件
        /// 999 退货关闭
        /// </summary>
        [JsonProperty("refundStatus")]
        public string refundStatus { get; set; }
    }

    /// <summary>
    /// Shipment entry. An order can have several, each carrying a tracking number and a courier
    /// code.
    /// </summary>
    public class OrderLogisticsInfo
    {
        /// <summary>
        /// 快递单号
        /// </summary>
        [JsonProperty("expressNo")]
        public string expressNo { get; set; }

        /// <summary>
        /// 快递公司编码
        /// </summary>
        [JsonProperty("expressCode")]
        public string expressCode { get; set; }
    }

    /// <summary>
    /// Seller notes come as a list, and it may be null when no notes exist.
    /// </summary>
    public class OrderNote
    {
        /// <summary>
        /// 卖家备注
        /// </summary>
        [JsonProperty("sellerNote")]
        public List<string> sellerNote { get; set; }
    }

    /// <summary>
    /// Buyer address data is supplied in plain, encrypted and masked forms. Which of these fields
    /// are filled depends on the server and the app's access level, so any of them may be null. To
    /// get readable values, pass the encrypted fields to the decrypt batch request. For display
    /// without decrypting, use the masked fields. Region codes and names are supplied separately,
    /// so they can be matched on without parsing the address text.
    /// </summary>
    public class OrderAddressInfo
    {
        /// <summary>
        /// 收货人姓名
        /// </summary>
        [JsonProperty("consignee")]
        public string consignee { get; set; }

        /// <summary>
        /// 加密收货人姓名
        /// </summary>
        [JsonProperty("encryptedConsignee")]
        public string encryptedConsignee { get; set; }


        /// <summary>
        /// 脱敏后用户姓名
        /// </summary>
        [JsonProperty("desensitiseConsignee")]
        public string desensitiseConsignee { get; set; }

        /// <summary>
        /// 收货人手机号
        /// </summary>
        [JsonProperty("mobile")]
        public string mobile { get; set; }


        /// <summary>
        /// 加密收货人手机号
        /// </summary>
        [JsonProperty("encryptedMobile")]
        public string encryptedMobile { get; set; }

        /// <summary>
        /// 脱敏后用户手机号
        /// </summary>
        [JsonProperty("desensitiseMobile")]
        public string desensitiseMobile { get; set; }

        /// <summary>
        /// 省编码
        /// </summary>
        [JsonProperty("provinceCode")]
        public string provinceCode { get; set; }

        /// <summary>
        /// 省名称
        /// </summary>
        [JsonProperty("province")]
        public string province { get; set; }

        /// <summary>
        /// 市编码
        /// </summary>
        [JsonProperty("cityCode")]
        public string cityCode { get; set; }

        /// <summary>
        /// 市名称
        /// </summary>
        [JsonProperty("city")]
        public string city { get; set; }

        /// <summary>
        /// 区/县编码
        /// </summary>
        [JsonProperty("districtCode")]
        public string districtCode { get; set; }

        /// <summary>
        /// 区/县名称
        /// </summary>
        [JsonProperty("district")]
        public string district { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        [JsonProperty("address")]
        public string address { get; set; }

        /// <summary>
        /// 加密详细地址
        /// </summary>
        [JsonProperty("encryptedAddress")]
        public string encryptedAddress { get; set; }

        /// <summary>
        /// 脱敏后详细地址
        /// </summary>
        [JsonProperty("desensitiseAddress")]
        public string desensitiseAddress { get; set; }
    }

    /// <summary>
    /// Flags arrive as string constants, not codes. Test them by membership in the list, and expect
    /// the list to be null when there are no flags.
    /// </summary>
    public class OrderFlagCode
    {
        /// <summary>
        /// 订单标记信息
        /// 安全解密的订单标识：
        /// 1、快手专送订单- KWAI_SELF_DELIVERY；
        /// 2、四层以下化为三层订单- DECOMPOSE_FOUR_LAYER；
        /// 3、一线城市- IS_FIRST_TIER_CITY；
        /// 4、二线城市- IS_SECOND_TIER_CITY；
        /// 5、三线城市- IS_THIRD_TIER_CITY；
        /// </summary>
        [JsonProperty("flag")]
        public List<string> flag { get; set; }
    }

    /// <summary>
    /// Identifies the item that a trade-in replaced. It mirrors the id and title fields of
    /// OrderItemInfo.
    /// </summary>
    public class OrderItemPrevInfo
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        [JsonProperty("skuId")]
        public string skuId { get; set; }

        /// <summary>
        /// 外部商品Id
        /// </summary>
        [JsonProperty("relSkuId")]
        public string relSkuId { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        [JsonProperty("skuDesc")]
        public string skuDesc { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        [JsonProperty("skuNick")]
        public string skuNick { get; set; }
    }

}
