// Stand-in for the Meilishuo open-platform client SDK (MLSSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MLSSdk.Response.Order;

namespace MLSSdk.Request.Order
{
    /// <summary>ItemGetRequest</summary>
    public class ItemGetRequest : MRequest<ItemGetResponse>
    {
        public override string GetApiName() { return "xiaodian.item.get"; }
    }

    /// <summary>OrderDeliverRequest：订单发货（运单号、快递公司编码）</summary>
    public class OrderDeliverRequest : MRequest<OrderDeliverResponse>
    {
        public override string GetApiName() { return "xiaodian.order.deliver"; }

        [JsonProperty("orderId")]
        public long OrderId { get; set; }

        [JsonProperty("expressId")]
        public string ExpressId { get; set; }

        [JsonProperty("expressCode")]
        public string ExpressCode { get; set; }

        /// <summary>快递公司（较早调用方的名称，即 expressCode）</summary>
        [JsonProperty("expressCode")]
        public string ExpressCompany { get; set; }
    }

    /// <summary>OrderDetailGetRequest：一个订单</summary>
    public class OrderDetailGetRequest : MRequest<OrderDetailGetResponse>
    {
        public override string GetApiName() { return "xiaodian.order.detail.get"; }

        [JsonProperty("orderId")]
        public long OrderId { get; set; }
    }

    /// <summary>OrderListGetRequest：按创建时间或修改时间、状态分页查订单</summary>
    public class OrderListGetRequest : MRequest<OrderListGetResponse>
    {
        public override string GetApiName() { return "xiaodian.order.list.get"; }

        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("ctimeStart")]
        public DateTime? CtimeStart { get; set; }

        [JsonProperty("ctimeEnd")]
        public DateTime? CtimEnd { get; set; }

        [JsonProperty("uptimeStart")]
        public DateTime? UptimeStart { get; set; }

        [JsonProperty("uptimeEnd")]
        public DateTime? UptimeEnd { get; set; }
    }

    /// <summary>ShopGetRequest</summary>
    public class ShopGetRequest : MRequest<ShopGetResponse>
    {
        public override string GetApiName() { return "xiaodian.shop.get"; }
    }
}
