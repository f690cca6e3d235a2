using System.Collections.Generic;
using ELMSDK.Common;
using Newtonsoft.Json;

namespace ELMSDK.Response
{
    /// <summary>
    /// 订单列表（order.list）的响应。
    /// </summary>
    public class OrderListResponse : ELMResponse
    {
        [JsonProperty("body")]
        public OrderListBody Body { get; set; }
    }

    public class OrderListBody
    {
        [JsonProperty("errno")]
        public int ErrNo { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("data")]
        public OrderListData Data { get; set; }
    }

    public class OrderListData
    {
        /// <summary>
        /// 订单总数
        /// </summary>
        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("list")]
        public List<ListItem> List { get; set; }
    }

    /// <summary>
    /// 订单列表中的一个订单。
    /// </summary>
    public class ListItem
    {
        [JsonProperty("order_id")]
        public string OrderId { get; set; }
    }

    /// <summary>
    /// 订单详情（order.get）的响应。
    /// </summary>
    public class OrderDetailResponse : ELMResponse
    {
        [JsonProperty("body")]
        public OrderDetailBody Body { get; set; }
    }

    public class OrderDetailBody
    {
        [JsonProperty("errno")]
        public int ErrNo { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("data")]
        public OrderDetailData Data { get; set; }
    }

    /// <summary>
    /// 订单详情：订单、买家、门店与按包裹分组的商品。
    /// </summary>
    public class OrderDetailData
    {
        [JsonProperty("order")]
        public Order Order { get; set; }

        [JsonProperty("user")]
        public User User { get; set; }

        [JsonProperty("shop")]
        public Shop Shop { get; set; }

        [JsonProperty("products")]
        public List<List<ProductsItemItem>> Products { get; set; }
    }

    /// <summary>
    /// 订单；金额单位为分。
    /// </summary>
    public class Order
    {
        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("ext")]
        public OrderExt Ext { get; set; }

        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

        [JsonProperty("user_fee")]
        public decimal UserFee { get; set; }

        [JsonProperty("send_fee")]
        public decimal SendFee { get; set; }

        [JsonProperty("create_time")]
        public string CreateTime { get; set; }

        [JsonProperty("delivery_time")]
        public string DeliveryTime { get; set; }

        [JsonProperty("finished_time")]
        public string FinishedTime { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        [JsonProperty("pay_type")]
        public int PayType { get; set; }
    }

    /// <summary>
    /// 订单的扩展状态：整单取消、部分退款（0 为无）。
    /// </summary>
    public class OrderExt
    {
        [JsonProperty("online_cancel_status")]
        public int OnlineCancelStatus { get; set; }

        [JsonProperty("part_refund_status")]
        public int PartRefundStatus { get; set; }
    }

    /// <summary>
    /// 买家（收货人）。
    /// </summary>
    public class User
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("province")]
        public string Province { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("district")]
        public string District { get; set; }
    }

    /// <summary>
    /// 门店。
    /// </summary>
    public class Shop
    {
        [JsonProperty("baidu_shop_id")]
        public string BaiduShopId { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// 订单中的一个商品；价格单位为分，重量单位为克。
    /// </summary>
    public class ProductsItemItem
    {
        [JsonProperty("baidu_product_id")]
        public string BaiduProductId { get; set; }

        [JsonProperty("upc")]
        public string Upc { get; set; }

        [JsonProperty("custom_sku_id")]
        public string CustomSkuId { get; set; }

        [JsonProperty("product_name")]
        public string ProductName { get; set; }

        [JsonProperty("product_features")]
        public List<Product_featuresItem> Properties { get; set; }

        [JsonProperty("product_amount")]
        public int ProductAmount { get; set; }

        [JsonProperty("product_price")]
        public decimal ProductPrice { get; set; }

        [JsonProperty("total_weight")]
        public decimal TotalWeight { get; set; }

        [JsonProperty("sub_biz_order_id")]
        public string SubBizOrderId { get; set; }

        [JsonProperty("product_subsidy")]
        public Product_subsidy ProductSubsidy { get; set; }
    }

    /// <summary>
    /// 商品属性（名称与所选值）。
    /// </summary>
    public class Product_featuresItem
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("option")]
        public string PropertyValue { get; set; }
    }

    /// <summary>
    /// 商品补贴；金额单位为分。
    /// </summary>
    public class Product_subsidy
    {
        [JsonProperty("discount")]
        public decimal Discount { get; set; }
    }

    /// <summary>
    /// 门店状态（shop.status.get）的响应，用来检查授权。
    /// </summary>
    public class ShopStatusGetResponse : ELMResponse
    {
        [JsonProperty("body")]
        public OrderConfirmBody Body { get; set; }
    }

    /// <summary>
    /// 拣货完成（order.pickcomplete）的响应。
    /// </summary>
    public class OrderPickCompleteResponse : ELMResponse
    {
        [JsonProperty("body")]
        public OrderConfirmBody Body { get; set; }
    }

    /// <summary>
    /// 订单状态（order.status.get）的响应。
    /// </summary>
    public class OrderStatusGetResponse : ELMResponse
    {
        [JsonProperty("body")]
        public OrderStatusGetBody Body { get; set; }
    }

    public class OrderStatusGetBody
    {
        [JsonProperty("errno")]
        public int ErrNo { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("data")]
        public OrderStatusData Data { get; set; }
    }

    public class OrderStatusData
    {
        [JsonProperty("status")]
        public int Status { get; set; }
    }

    /// <summary>
    /// 部分退款查询的结果正文。
    /// </summary>
    public class OrderPartRefundGetBody
    {
        [JsonProperty("errno")]
        public int ErrNo { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("data")]
        public OrderPartRefundGetData Data { get; set; }
    }

    public class OrderPartRefundGetData
    {
        [JsonProperty("refund_detail")]
        public List<Refund_detailItem> RefundDetail { get; set; }

        [JsonProperty("history_refund_detail")]
        public List<List<History_refund_detailItemItem>> HistoryRefundDetail { get; set; }

        [JsonProperty("order_detail")]
        public List<Order_detailItem> OrderDetail { get; set; }
    }

    /// <summary>
    /// 本次退款的一个子单。
    /// </summary>
    public class Refund_detailItem
    {
        [JsonProperty("sub_biz_order_id")]
        public string SubBizOrderId { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }
    }

    /// <summary>
    /// 历史退款的一个子单。
    /// </summary>
    public class History_refund_detailItemItem
    {
        [JsonProperty("sub_biz_order_id")]
        public string SubBizOrderId { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }
    }
}

namespace ELMSDK.Request
{
    using ELMSDK.Response;

    /// <summary>
    /// 查询订单状态（order.status.get）。
    /// </summary>
    public class OrderStatusGetRequest : IELMRequest<OrderStatusGetResponse>
    {
        public string OrderId { get; set; }

        public string GetApiName()
        {
            return "order.status.get";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            return new Dictionary<string, object>
            {
                { "order_id", this.OrderId }
            };
        }
    }
}
