// Stand-in for the Taobao open-platform client SDK (Top.Api): the domain types that the Taobao/Tmall/Paipai order tool (jalrero.OrderPrint)
// uses and the other files of this folder lack; written from its callers (the members its files read and set; amounts and times are the
// answer's text, read by the tool with DataConvert). Read from the answers by the client's snake_case reading (PayTime from pay_time).
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>商品SKU（订单工具保存SKU简称时读取其属性名称）</summary>
    public partial class Sku
    {
        public long SkuId { get; set; }
        public long NumIid { get; set; }
        public string Properties { get; set; }
        public string Price { get; set; }
        public long Quantity { get; set; }
        public string OuterId { get; set; }
        /// <summary>SKU属性名称，如 "1627207:28341:颜色:黑色"</summary>
        public string PropertiesName { get; set; }
    }

    /// <summary>交易（订单）：状态如 WAIT_BUYER_PAY、WAIT_SELLER_SEND_GOODS、WAIT_BUYER_CONFIRM_GOODS、TRADE_FINISHED、TRADE_CLOSED</summary>
    public class Trade
    {
        public long AlipayId { get; set; }
        public string AlipayNo { get; set; }
        public string AsdpAds { get; set; }
        public string AsdpBizType { get; set; }
        public string BuyerAlipayNo { get; set; }
        public string BuyerEmail { get; set; }
        public string BuyerMemo { get; set; }
        public string BuyerMessage { get; set; }
        public string BuyerNick { get; set; }
        public bool BuyerRate { get; set; }
        public string CollectTime { get; set; }
        public string ConsignTime { get; set; }
        public string Created { get; set; }
        public string CutoffMinutes { get; set; }
        public string DeliveryCps { get; set; }
        public string DeliveryTime { get; set; }
        public string DiscountFee { get; set; }
        public string DispatchTime { get; set; }
        public string EndTime { get; set; }
        public string EsDate { get; set; }
        public string EsRange { get; set; }
        public string EsTime { get; set; }
        public string InvoiceName { get; set; }
        public string Oaid { get; set; }
        public string OsDate { get; set; }
        public string OsRange { get; set; }
        public string PayTime { get; set; }
        public string Payment { get; set; }
        public string PostFee { get; set; }
        public string PromiseService { get; set; }
        public string ReceiverAddress { get; set; }
        public string ReceiverCity { get; set; }
        public string ReceiverCountry { get; set; }
        public string ReceiverDistrict { get; set; }
        public string ReceiverMobile { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverState { get; set; }
        public string ReceiverZip { get; set; }
        public string RxAuditStatus { get; set; }
        public long SellerFlag { get; set; }
        public long Tid { get; set; }
        public string SellerMemo { get; set; }
        public bool SellerRate { get; set; }
        public string ShippingType { get; set; }
        public string SignTime { get; set; }
        public string Status { get; set; }
        public string TimingPromise { get; set; }
        public string TotalFee { get; set; }
        public string TradeAttr { get; set; }
        public string Type { get; set; }

        /// <summary>子订单</summary>
        public List<Order> Orders { get; set; }

        /// <summary>优惠详情</summary>
        public List<PromotionDetail> PromotionDetails { get; set; }

        /// <summary>服务子订单</summary>
        public List<ServiceOrder> ServiceOrders { get; set; }
    }

    /// <summary>子订单（一个商品/SKU）：退款状态如 NO_REFUND、WAIT_SELLER_AGREE、SUCCESS</summary>
    public class Order
    {
        public string AdjustFee { get; set; }
        public bool BuyerRate { get; set; }
        public long Cid { get; set; }
        public string DiscountFee { get; set; }
        public string DivideOrderFee { get; set; }
        public bool IsDaixiao { get; set; }
        public bool IsOversold { get; set; }
        public long Num { get; set; }
        public long NumIid { get; set; }
        public long Oid { get; set; }
        public string OrderFrom { get; set; }
        public string OuterIid { get; set; }
        public string OuterSkuId { get; set; }
        public string PartMjzDiscount { get; set; }
        public string Payment { get; set; }
        public string PicPath { get; set; }
        public string Price { get; set; }
        public string Propoint { get; set; }
        public string RefundStatus { get; set; }
        public bool SellerRate { get; set; }
        public string SellerType { get; set; }
        public string SkuId { get; set; }
        public string SkuPropertiesName { get; set; }
        public string SnapshotUrl { get; set; }
        public string Status { get; set; }
        public string StoreCode { get; set; }
        public string Title { get; set; }
        public string TotalFee { get; set; }
    }

    /// <summary>交易的优惠详情（满就送的赠品名称在 GiftItemName）</summary>
    public class PromotionDetail
    {
        public long Id { get; set; }
        public string PromotionId { get; set; }
        public string PromotionName { get; set; }
        public string PromotionDesc { get; set; }
        public string DiscountFee { get; set; }
        public string GiftItemName { get; set; }
    }

    /// <summary>交易的服务子订单（其费用计入订单的服务费）</summary>
    public class ServiceOrder
    {
        public string TotalFee { get; set; }
    }

    /// <summary>OAID解密得到的收货人（订单工具打印前解密收货信息）</summary>
    public class Receiver
    {
        public string Oaid { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Town { get; set; }
        public string AddressDetail { get; set; }
    }

    /// <summary>发货（修改运单号）的结果</summary>
    public class Shipping
    {
        public bool IsSuccess { get; set; }
        public string CompanyName { get; set; }
        public string OutSid { get; set; }
    }

    /// <summary>卖家地址库中的地址（发货/退货地址）</summary>
    public class AddressResult
    {
        public long ContactId { get; set; }
        public string ContactName { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        /// <summary>区县</summary>
        public string Country { get; set; }
        public string Addr { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string SellerCompany { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>电子发票申请（抬头、发票种类、税号）</summary>
    public class Apply
    {
        public string PayerName { get; set; }
        public long InvoiceKind { get; set; }
        public string PayerRegisterNo { get; set; }
    }
}
