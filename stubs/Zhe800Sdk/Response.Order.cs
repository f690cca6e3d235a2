// Stand-in for the Zhe800 open-platform client SDK (Zhe800Sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zhe800Sdk.Domain.Order;

namespace Zhe800Sdk.Response.Order
{
    /// <summary>OrderDeliverResponse</summary>
    public class OrderDeliverResponse : Zhe800Sdk.MResponse
    {
    }

    /// <summary>OrderDetailGetResponse：一个订单（订单列表的每一项也是它）</summary>
    public class OrderDetailGetResponse : Zhe800Sdk.MResponse
    {
        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        /// <summary>订单状态（1待付款 2待发货 3已发货 4交易成功 5、6交易关闭 7退款中）</summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("order_price")]
        public string order_price { get; set; }

        [JsonProperty("postage")]
        public string Postage { get; set; }

        [JsonProperty("discount_price")]
        public string DiscountPrice { get; set; }

        [JsonProperty("created_at")]
        public string CreatedAt { get; set; }

        [JsonProperty("pay_time")]
        public string PayTime { get; set; }

        [JsonProperty("express_time")]
        public string ExpressTime { get; set; }

        [JsonProperty("nickname")]
        public string Nickname { get; set; }

        [JsonProperty("buyer_comment")]
        public string BuyerComment { get; set; }

        [JsonProperty("seller_comment")]
        public string SellerComment { get; set; }

        [JsonProperty("express_no")]
        public string ExpressNo { get; set; }

        [JsonProperty("express_company")]
        public string ExpressCompany { get; set; }

        [JsonProperty("invoice_info")]
        public InvoiceInfo InvoiceInfo { get; set; }

        [JsonProperty("address")]
        public AddressInfo Address { get; set; }

        /// <summary>商品</summary>
        [JsonProperty("info")]
        public IList<ProductInfo> Info { get; set; }
    }

    /// <summary>OrderListGetResponse</summary>
    public class OrderListGetResponse : Zhe800Sdk.MResponse
    {
        /// <summary>符合条件的订单总数</summary>
        [JsonProperty("total_num")]
        public long TotalNum { get; set; }

        /// <summary>本页的订单</summary>
        [JsonProperty("list_info")]
        public IList<OrderDetailGetResponse> ListInfo { get; set; }
    }
}
