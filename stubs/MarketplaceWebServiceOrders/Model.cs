// Stand-in for the Amazon MWS Orders client library (MarketplaceWebServiceOrders): only the types and members that this program's files use; written from its callers. Element names follow the service's XML answer, which MwsConnection reads into these classes.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MarketplaceWebServiceOrders.Model
{
    /// <summary>应答的元数据</summary>
    public class ResponseMetadata
    {
        /// <summary>请求编号</summary>
        public string RequestId { get; set; }
    }

    /// <summary>应答基类：结果之外的元数据</summary>
    public abstract class OrdersResponseBase
    {
        /// <summary>元数据</summary>
        public ResponseMetadata ResponseMetadata { get; set; }

        /// <summary>是否有元数据</summary>
        public bool IsSetResponseMetadata()
        {
            return this.ResponseMetadata != null;
        }
    }

    /// <summary>店铺所在站点编号列表（参数 MarketplaceId.Id.n）</summary>
    public class MarketplaceIdList
    {
        /// <summary>站点编号</summary>
        public List<string> Id { get; set; }
    }

    /// <summary>金额</summary>
    public class Money
    {
        /// <summary>币种</summary>
        public string CurrencyCode { get; set; }

        /// <summary>金额</summary>
        public string Amount { get; set; }

        /// <summary>是否有金额</summary>
        public bool IsSetAmount()
        {
            return this.Amount != null;
        }
    }

    /// <summary>收货地址</summary>
    public class Address
    {
        /// <summary>收货人</summary>
        public string Name { get; set; }

        /// <summary>地址第一行</summary>
        public string AddressLine1 { get; set; }

        /// <summary>地址第二行</summary>
        public string AddressLine2 { get; set; }

        /// <summary>地址第三行</summary>
        public string AddressLine3 { get; set; }

        /// <summary>城市</summary>
        public string City { get; set; }

        /// <summary>区县</summary>
        public string County { get; set; }

        /// <summary>省/地区</summary>
        public string StateOrRegion { get; set; }

        /// <summary>邮编</summary>
        public string PostalCode { get; set; }

        /// <summary>国家代码</summary>
        public string CountryCode { get; set; }

        /// <summary>电话</summary>
        public string Phone { get; set; }
    }

    /// <summary>订单</summary>
    public class Order
    {
        private DateTime? _purchaseDate;
        private DateTime? _lastUpdateDate;

        /// <summary>订单号</summary>
        public string AmazonOrderId { get; set; }

        /// <summary>下单时间</summary>
        public DateTime PurchaseDate
        {
            get { return _purchaseDate.GetValueOrDefault(); }
            set { _purchaseDate = value; }
        }

        /// <summary>最后更新时间</summary>
        public DateTime LastUpdateDate
        {
            get { return _lastUpdateDate.GetValueOrDefault(); }
            set { _lastUpdateDate = value; }
        }

        /// <summary>订单状态（Pending、Unshipped、PartiallyShipped、Shipped、Canceled…）</summary>
        public string OrderStatus { get; set; }

        /// <summary>配送方式（AFN/MFN）</summary>
        public string FulfillmentChannel { get; set; }

        /// <summary>配送服务级别</summary>
        public string ShipServiceLevel { get; set; }

        /// <summary>收货地址</summary>
        public Address ShippingAddress { get; set; }

        /// <summary>订单金额</summary>
        public Money OrderTotal { get; set; }

        /// <summary>付款方式</summary>
        public string PaymentMethod { get; set; }

        /// <summary>买家邮箱</summary>
        public string BuyerEmail { get; set; }

        /// <summary>买家姓名</summary>
        public string BuyerName { get; set; }

        /// <summary>是否有下单时间</summary>
        public bool IsSetPurchaseDate()
        {
            return _purchaseDate.HasValue;
        }

        /// <summary>是否有最后更新时间</summary>
        public bool IsSetLastUpdateDate()
        {
            return _lastUpdateDate.HasValue;
        }

        /// <summary>是否有订单状态</summary>
        public bool IsSetOrderStatus()
        {
            return this.OrderStatus != null;
        }

        /// <summary>是否有配送方式</summary>
        public bool IsSetFulfillmentChannel()
        {
            return this.FulfillmentChannel != null;
        }
    }

    /// <summary>发票信息</summary>
    public class InvoiceData
    {
        /// <summary>发票要求</summary>
        public string InvoiceRequirement { get; set; }

        /// <summary>买家选的发票类目</summary>
        public string BuyerSelectedInvoiceCategory { get; set; }

        /// <summary>发票抬头</summary>
        public string InvoiceTitle { get; set; }

        /// <summary>发票信息</summary>
        public string InvoiceInformation { get; set; }

        /// <summary>是否有发票要求</summary>
        public bool IsSetInvoiceRequirement()
        {
            return this.InvoiceRequirement != null;
        }

        /// <summary>是否有发票类目</summary>
        public bool IsSetBuyerSelectedInvoiceCategory()
        {
            return this.BuyerSelectedInvoiceCategory != null;
        }

        /// <summary>是否有发票抬头</summary>
        public bool IsSetInvoiceTitle()
        {
            return this.InvoiceTitle != null;
        }

        /// <summary>是否有发票信息</summary>
        public bool IsSetInvoiceInformation()
        {
            return this.InvoiceInformation != null;
        }
    }

    /// <summary>订单商品</summary>
    public class OrderItem
    {
        private decimal? _quantityOrdered;
        private decimal? _quantityShipped;

        /// <summary>ASIN</summary>
        public string ASIN { get; set; }

        /// <summary>卖家 SKU</summary>
        public string SellerSKU { get; set; }

        /// <summary>订单商品编号</summary>
        public string OrderItemId { get; set; }

        /// <summary>标题</summary>
        public string Title { get; set; }

        /// <summary>订购数量</summary>
        public decimal QuantityOrdered
        {
            get { return _quantityOrdered.GetValueOrDefault(); }
            set { _quantityOrdered = value; }
        }

        /// <summary>已发货数量</summary>
        public decimal QuantityShipped
        {
            get { return _quantityShipped.GetValueOrDefault(); }
            set { _quantityShipped = value; }
        }

        /// <summary>商品总价（不含运费）</summary>
        public Money ItemPrice { get; set; }

        /// <summary>运费</summary>
        public Money ShippingPrice { get; set; }

        /// <summary>运费折扣</summary>
        public Money ShippingDiscount { get; set; }

        /// <summary>发票信息</summary>
        public InvoiceData InvoiceData { get; set; }

        /// <summary>是否有 ASIN</summary>
        public bool IsSetASIN()
        {
            return this.ASIN != null;
        }

        /// <summary>是否有订单商品编号</summary>
        public bool IsSetOrderItemId()
        {
            return this.OrderItemId != null;
        }

        /// <summary>是否有标题</summary>
        public bool IsSetTitle()
        {
            return this.Title != null;
        }

        /// <summary>是否有订购数量</summary>
        public bool IsSetQuantityOrdered()
        {
            return _quantityOrdered.HasValue;
        }

        /// <summary>是否有已发货数量</summary>
        public bool IsSetQuantityShipped()
        {
            return _quantityShipped.HasValue;
        }

        /// <summary>是否有商品总价</summary>
        public bool IsSetItemPrice()
        {
            return this.ItemPrice != null;
        }

        /// <summary>是否有发票信息</summary>
        public bool IsSetInvoiceData()
        {
            return this.InvoiceData != null;
        }
    }

    /// <summary>ListOrders 请求</summary>
    public class ListOrdersRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>站点</summary>
        public MarketplaceIdList MarketplaceId { get; set; }

        /// <summary>创建时间起</summary>
        public DateTime? CreatedAfter { get; set; }

        /// <summary>更新时间起</summary>
        public DateTime? LastUpdatedAfter { get; set; }

        /// <summary>订单状态（参数 OrderStatus.Status.n）</summary>
        public List<string> OrderStatus { get; set; }
    }

    /// <summary>一页订单</summary>
    public class ListOrdersResult
    {
        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }

        /// <summary>订单</summary>
        [XmlArrayItem("Order")]
        public List<Order> Orders { get; set; }

        /// <summary>是否有下一页</summary>
        public bool IsSetNextToken()
        {
            return !string.IsNullOrEmpty(this.NextToken);
        }
    }

    /// <summary>ListOrders 应答</summary>
    public class ListOrdersResponse : OrdersResponseBase
    {
        /// <summary>结果</summary>
        public ListOrdersResult ListOrdersResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetListOrdersResult()
        {
            return this.ListOrdersResult != null;
        }
    }

    /// <summary>ListOrdersByNextToken 请求</summary>
    public class ListOrdersByNextTokenRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }
    }

    /// <summary>按标记取得的一页订单</summary>
    public class ListOrdersByNextTokenResult : ListOrdersResult
    {
    }

    /// <summary>ListOrdersByNextToken 应答</summary>
    public class ListOrdersByNextTokenResponse : OrdersResponseBase
    {
        /// <summary>结果</summary>
        public ListOrdersByNextTokenResult ListOrdersByNextTokenResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetListOrdersByNextTokenResult()
        {
            return this.ListOrdersByNextTokenResult != null;
        }
    }

    /// <summary>ListOrderItems 请求</summary>
    public class ListOrderItemsRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>订单号</summary>
        public string AmazonOrderId { get; set; }
    }

    /// <summary>一页订单商品</summary>
    public class ListOrderItemsResult
    {
        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }

        /// <summary>订单号</summary>
        public string AmazonOrderId { get; set; }

        /// <summary>订单商品</summary>
        [XmlArrayItem("OrderItem")]
        public List<OrderItem> OrderItems { get; set; }

        /// <summary>是否有下一页</summary>
        public bool IsSetNextToken()
        {
            return !string.IsNullOrEmpty(this.NextToken);
        }
    }

    /// <summary>ListOrderItems 应答</summary>
    public class ListOrderItemsResponse : OrdersResponseBase
    {
        /// <summary>结果</summary>
        public ListOrderItemsResult ListOrderItemsResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetListOrderItemsResult()
        {
            return this.ListOrderItemsResult != null;
        }
    }

    /// <summary>ListOrderItemsByNextToken 请求</summary>
    public class ListOrderItemsByNextTokenRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }
    }

    /// <summary>按标记取得的一页订单商品</summary>
    public class ListOrderItemsByNextTokenResult : ListOrderItemsResult
    {
    }

    /// <summary>ListOrderItemsByNextToken 应答</summary>
    public class ListOrderItemsByNextTokenResponse : OrdersResponseBase
    {
        /// <summary>结果</summary>
        public ListOrderItemsByNextTokenResult ListOrderItemsByNextTokenResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetListOrderItemsByNextTokenResult()
        {
            return this.ListOrderItemsByNextTokenResult != null;
        }
    }

    /// <summary>GetOrder 请求</summary>
    public class GetOrderRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>订单号（参数 AmazonOrderId.Id.n）</summary>
        public List<string> AmazonOrderId { get; set; }
    }

    /// <summary>按订单号取得的订单</summary>
    public class GetOrderResult
    {
        /// <summary>订单</summary>
        [XmlArrayItem("Order")]
        public List<Order> Orders { get; set; }
    }

    /// <summary>GetOrder 应答</summary>
    public class GetOrderResponse : OrdersResponseBase
    {
        /// <summary>结果</summary>
        public GetOrderResult GetOrderResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetOrderResult()
        {
            return this.GetOrderResult != null;
        }
    }
}
