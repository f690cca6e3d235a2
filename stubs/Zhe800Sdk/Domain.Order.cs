// Stand-in for the Zhe800 open-platform client SDK (Zhe800Sdk): the order's parts (its lines, their specs, receiver and invoice), written from this program's callers.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zhe800Sdk.Domain.Order
{
    /// <summary>订单商品</summary>
    public class ProductInfo
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sku_id")]
        public string SkuId { get; set; }

        /// <summary>商家编码</summary>
        [JsonProperty("num")]
        public string Num { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }

        /// <summary>退款状态文字（空为无退款）</summary>
        [JsonProperty("refund_status")]
        public string RefundStatus { get; set; }

        [JsonProperty("sku_info")]
        public IList<SkuInfo> SkuInfo { get; set; }
    }

    /// <summary>规格</summary>
    public class SkuInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>收货人</summary>
    public class AddressInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("tel")]
        public string Tel { get; set; }

        [JsonProperty("postcode")]
        public string Postcode { get; set; }

        [JsonProperty("province")]
        public string Province { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("address")]
        public string address { get; set; }
    }

    /// <summary>发票</summary>
    public class InvoiceInfo
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("receiver")]
        public string Receiver { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
