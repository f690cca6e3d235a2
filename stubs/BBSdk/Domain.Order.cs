// Stand-in for the Beibei open-platform client SDK (BBSdk): the order as the order list and detail answers carry it; its fields are the ones the tool's download Dao reads.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BBSdk.Domain.Order
{
    /// <summary>订单</summary>
    public class OrderDetailInfo
    {
        [JsonProperty("oid")] public string Oid { get; set; }
        /// <summary>订单状态 1-7（见工具的 OrderStateGetter）</summary>
        [JsonProperty("status")] public int Status { get; set; }
        [JsonProperty("create_time")] public string CreateTime { get; set; }
        [JsonProperty("pay_time")] public string PayTime { get; set; }
        [JsonProperty("ship_time")] public string ShipTime { get; set; }
        [JsonProperty("nick")] public string Nick { get; set; }
        [JsonProperty("receiver_name")] public string ReceiverName { get; set; }
        [JsonProperty("receiver_phone")] public string ReceiverPhone { get; set; }
        [JsonProperty("province")] public string Province { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("county")] public string County { get; set; }
        [JsonProperty("address")] public string Address { get; set; }
        [JsonProperty("remark")] public string Remark { get; set; }
        [JsonProperty("seller_remark")] public string SellerRemark { get; set; }
        [JsonProperty("total_fee")] public decimal TotalFee { get; set; }
        [JsonProperty("shipping_fee")] public decimal ShippingFee { get; set; }
        [JsonProperty("item")] public List<OrderItemInfo> Items { get; set; }
    }

    /// <summary>订单商品</summary>
    public class OrderItemInfo
    {
        [JsonProperty("iid")] public string Iid { get; set; }
        [JsonProperty("sku_id")] public string SkuId { get; set; }
        [JsonProperty("outer_id")] public string OuterId { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("sku_properties")] public string SkuProperties { get; set; }
        [JsonProperty("img")] public string Img { get; set; }
        [JsonProperty("num")] public int Num { get; set; }
        [JsonProperty("price")] public decimal Price { get; set; }
    }
}
