// Stand-in for the Yihaodian (1号店) open-platform client SDK (Yhd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Yhd.Api.Object
{
    /// <summary>ErrDetailInfo</summary>
    public class ErrDetailInfo
    {
        /// <summary>错误码</summary>
        public string ErrorCode { get; set; }
        
        /// <summary>错误描述</summary>
        public string ErrorDes { get; set; }

        /// <summary>出错的对象（如订单号）</summary>
        public string PkInfo { get; set; }
    }

    /// <summary>ErrDetailInfoList</summary>
    public class ErrDetailInfoList
    {
        /// <summary>错误明细列表</summary>
        public List<ErrDetailInfo> ErrDetailInfo { get; set; }
    }

    /// <summary>FuwuApp：用户订购的应用</summary>
    public class FuwuApp
    {
        /// <summary>应用ID</summary>
        public long? AppId { get; set; }

        /// <summary>到期时间</summary>
        public string ExpireDate { get; set; }
    }
}

namespace Yhd.Api.Object.Order
{
    /// <summary>订单列表中的一个订单</summary>
    public class Order
    {
        /// <summary>订单号</summary>
        public string OrderCode { get; set; }
    }

    /// <summary>订单列表</summary>
    public class OrderList
    {
        /// <summary>订单</summary>
        public List<Order> Order { get; set; }
    }

    /// <summary>订单详情：订单头和明细</summary>
    public class OrderInfo
    {
        /// <summary>订单头</summary>
        public OrderDetail OrderDetail { get; set; }

        /// <summary>订单明细</summary>
        public OrderItemList OrderItemList { get; set; }
    }

    /// <summary>订单详情列表</summary>
    public class OrderInfoList
    {
        /// <summary>订单详情</summary>
        public List<OrderInfo> OrderInfo { get; set; }
    }

    /// <summary>订单头（时间为 yyyy-MM-dd HH:mm:ss 文本）</summary>
    public class OrderDetail
    {
        public string OrderCode { get; set; }
        public string OrderStatus { get; set; }
        public string MerchantRemark { get; set; }
        public string DeliveryRemark { get; set; }
        public int? PayServiceType { get; set; }
        public int? ApplyCancel { get; set; }
        public int? OrderNeedInvoice { get; set; }
        public string InvoiceTitle { get; set; }
        public string InvoiceContent { get; set; }
        public double? ProductAmount { get; set; }
        public double? RealAmount { get; set; }
        public double? OrderDeliveryFee { get; set; }
        public double? OrderPromotionDiscount { get; set; }
        public double? OrderPlatformDiscount { get; set; }
        public double? OrderCouponDiscount { get; set; }
        public string OrderCreateTime { get; set; }
        public string OrderPaymentConfirmDate { get; set; }
        public string DeliveryDate { get; set; }
        public string ReceiveDate { get; set; }
        public string UpdateTime { get; set; }
        public string MerchantExpressNbr { get; set; }
        public long? DeliverySupplierId { get; set; }
        public string GoodReceiverName { get; set; }
        public string GoodReceiverMoblie { get; set; }
        public string GoodReceiverPhone { get; set; }
        public string GoodReceiverPostCode { get; set; }
        public string GoodReceiverProvince { get; set; }
        public string GoodReceiverCity { get; set; }
        public string GoodReceiverCounty { get; set; }
        public string GoodReceiverAddress { get; set; }
    }

    /// <summary>订单明细列表</summary>
    public class OrderItemList
    {
        /// <summary>明细</summary>
        public List<OrderItem> OrderItem { get; set; }
    }

    /// <summary>订单明细</summary>
    public class OrderItem
    {
        public long? Id { get; set; }
        public long? ProductId { get; set; }
        public string ProductCName { get; set; }
        public string OuterId { get; set; }
        public double? OrderItemPrice { get; set; }
        public int? OrderItemNum { get; set; }
        public double? OrderItemAmount { get; set; }
        public double? PromotionAmount { get; set; }
        public double? SubsidyAmount { get; set; }
        public double? CouponPlatformDiscount { get; set; }
        public double? CouponAmountMerchant { get; set; }
        public double? DeliveryFeeAmount { get; set; }
        public string UpdateTime { get; set; }
    }
}

namespace Yhd.Api.Object.Product
{
    /// <summary>商品（图片 ProdImg 为逗号分隔的“序号|地址|是否主图”）</summary>
    public class Product
    {
        public string ProductCode { get; set; }
        public string ProdImg { get; set; }
        public string ProdDetailUrl { get; set; }
    }

    /// <summary>商品列表</summary>
    public class ProductList
    {
        public List<Product> Product { get; set; }
    }

    /// <summary>套装子商品</summary>
    public class SerialChildProd
    {
        public string ProductCode { get; set; }
        public string ProdImg { get; set; }
        public string ProdDetailUrl { get; set; }
    }

    /// <summary>套装子商品列表</summary>
    public class SerialChildsProdList
    {
        public List<SerialChildProd> SerialChildProd { get; set; }
    }
}
