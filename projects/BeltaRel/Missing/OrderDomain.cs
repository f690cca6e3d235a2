// Order data of this marketplace client that no part holds (order search and detail, print data), written from what the JD order tool reads;
// JSON names as the platform's order fields (camel case; the search wrapper's own fields snake case).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BeltaRel.Domain.Order
{
    /// <summary>
    /// 订单检索结果：总数与本页订单
    /// </summary>
    public class OrderResult : JdObject
    {
        [JsonProperty("order_total")]
        public long? OrderTotal { get; set; }

        [JsonProperty("order_info_list")]
        public List<OrderSearchInfo> OrderInfoList { get; set; }
    }

    /// <summary>
    /// 订单详情的外层
    /// </summary>
    public class OrderDetailInfo : JdObject
    {
        [JsonProperty("orderInfo")]
        public OrderInfo OrderInfo { get; set; }
    }

    /// <summary>
    /// 面单打印数据的收货人
    /// </summary>
    public class OrderPrintDataCsnee : JdObject
    {
        [JsonProperty("consName")]
        public string ConsName { get; set; }

        [JsonProperty("consHandset")]
        public string ConsHandset { get; set; }

        [JsonProperty("consPhone")]
        public string ConsPhone { get; set; }
    }

    /// <summary>
    /// 面单打印数据的一个商品
    /// </summary>
    public class OrderPrintDataWare : JdObject
    {
        [JsonProperty("wareId")]
        public string WareId { get; set; }

        [JsonProperty("produceNo")]
        public string ProduceNo { get; set; }
    }

    /// <summary>
    /// 面单打印数据的外层
    /// </summary>
    public class OrderPrintDataGetResult : JdObject
    {
        [JsonProperty("apiOrderPrintData")]
        public OrderPrintData ApiOrderPrintData { get; set; }
    }

    /// <summary>
    /// 检索到的一个订单
    /// </summary>
    public class OrderSearchInfo : JdObject
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("venderId")]
        public string VenderId { get; set; }

        [JsonProperty("payType")]
        public string PayType { get; set; }

        [JsonProperty("orderTotalPrice")]
        public string OrderTotalPrice { get; set; }

        [JsonProperty("orderPayment")]
        public string OrderPayment { get; set; }

        [JsonProperty("freightPrice")]
        public string FreightPrice { get; set; }

        [JsonProperty("sellerDiscount")]
        public string SellerDiscount { get; set; }

        [JsonProperty("orderState")]
        public string OrderState { get; set; }

        [JsonProperty("deliveryType")]
        public string DeliveryType { get; set; }

        [JsonProperty("invoiceInfo")]
        public string InvoiceInfo { get; set; }

        [JsonProperty("orderRemark")]
        public string OrderRemark { get; set; }

        [JsonProperty("orderStartTime")]
        public string OrderStartTime { get; set; }

        [JsonProperty("venderRemark")]
        public string VenderRemark { get; set; }

        [JsonProperty("pin")]
        public string Pin { get; set; }

        [JsonProperty("modified")]
        public string Modified { get; set; }

        [JsonProperty("paymentConfirmTime")]
        public string PaymentConfirmTime { get; set; }

        [JsonProperty("logisticsId")]
        public string LogisticsId { get; set; }

        [JsonProperty("waybill")]
        public string Waybill { get; set; }

        [JsonProperty("orderType")]
        public string OrderType { get; set; }

        [JsonProperty("parentOrderId")]
        public string ParentOrderId { get; set; }

        [JsonProperty("storeOrder")]
        public string Store_order { get; set; }

        [JsonProperty("invoiceCode")]
        public string invoiceCode { get; set; }

        [JsonProperty("consigneeInfo")]
        public UserInfo ConsigneeInfo { get; set; }

        [JsonProperty("itemInfoList")]
        public List<ItemInfo> ItemInfoList { get; set; }

        [JsonProperty("couponDetailList")]
        public List<CouponDetail> CouponDetailList { get; set; }

        [JsonProperty("orderMarkDesc")]
        public OrderMarkDesc OrderMarkDesc { get; set; }
    }

    /// <summary>
    /// 一个订单的详情
    /// </summary>
    public class OrderInfo : OrderSearchInfo
    {
    }

    /// <summary>
    /// 订单的面单打印数据
    /// </summary>
    public class OrderPrintData : JdObject
    {
        [JsonProperty("shouldPay")]
        public string ShouldPay { get; set; }

        [JsonProperty("outBoundDate")]
        public string OutBoundDate { get; set; }

        [JsonProperty("bfDeliGoodGlag")]
        public string BfDeliGoodGlag { get; set; }

        [JsonProperty("codTimeName")]
        public string CodTimeName { get; set; }

        [JsonProperty("cky2Name")]
        public string Cky2Name { get; set; }

        [JsonProperty("sortingCode")]
        public string SortingCode { get; set; }

        [JsonProperty("partner")]
        public string Partner { get; set; }

        [JsonProperty("generade")]
        public string Generade { get; set; }

        [JsonProperty("pickUpSignType")]
        public string PickUpSignType { get; set; }

        [JsonProperty("orderLevelType")]
        public string OrderLevelType { get; set; }

        [JsonProperty("csnee")]
        public OrderPrintDataCsnee Csnee { get; set; }

        [JsonProperty("wList")]
        public List<OrderPrintDataWare> WList { get; set; }
    }

    /// <summary>
    /// 收货人信息
    /// </summary>
    public class UserInfo : JdObject
    {
        [JsonProperty("fullname")]
        public string Fullname { get; set; }

        [JsonProperty("telephone")]
        public string Telephone { get; set; }

        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        [JsonProperty("fullAddress")]
        public string FullAddress { get; set; }

        [JsonProperty("province")]
        public string Province { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("desenMobile")]
        public string DesenMobile { get; set; }

        [JsonProperty("desenTelephone")]
        public string DesenTelephone { get; set; }
    }

    /// <summary>
    /// 订单中的一个商品
    /// </summary>
    public class ItemInfo : JdObject
    {
        [JsonProperty("skuId")]
        public string SkuId { get; set; }

        [JsonProperty("outerSkuId")]
        public string OuterSkuId { get; set; }

        [JsonProperty("skuName")]
        public string SkuName { get; set; }

        [JsonProperty("jdPrice")]
        public string JdPrice { get; set; }

        [JsonProperty("itemTotal")]
        public string ItemTotal { get; set; }

        [JsonProperty("wareId")]
        public string WareId { get; set; }
    }

    /// <summary>
    /// 订单的一项优惠
    /// </summary>
    public class CouponDetail : JdObject
    {
        [JsonProperty("skuId")]
        public string SkuId { get; set; }

        [JsonProperty("couponType")]
        public string CouponType { get; set; }

        [JsonProperty("couponPrice")]
        public string CouponPrice { get; set; }
    }

    /// <summary>
    /// 订单的标记
    /// </summary>
    public class OrderMarkDesc : JdObject
    {
        [JsonProperty("tryBeforePayLater")]
        public string TryBeforePayLater { get; set; }
    }
}
