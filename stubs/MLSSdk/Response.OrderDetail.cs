// Stand-in for the Meilishuo open-platform client SDK (MLSSdk): an order and its lines as the order calls answer them (in the responses' namespace, where the callers take them).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MLSSdk.Response.Order
{
    /// <summary>订单</summary>
    public class OpenApiOrderDetailResDtos
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        /// <summary>订单状态（1 待付款，2 待发货，3 已发货，4 交易完成，5 交易关闭）</summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("ctime")]
        public string CreatedTime { get; set; }

        [JsonProperty("payTime")]
        public string PayTime { get; set; }

        [JsonProperty("shipTime")]
        public string ShipTime { get; set; }

        /// <summary>实付（元）</summary>
        [JsonProperty("totalPrice")]
        public string TotalPrice { get; set; }

        [JsonProperty("shipExpense")]
        public string ShipExpense { get; set; }

        [JsonProperty("buyerNick")]
        public string BuyerNick { get; set; }

        [JsonProperty("buyerComment")]
        public string BuyerComment { get; set; }

        [JsonProperty("sellerComment")]
        public string SellerComment { get; set; }

        [JsonProperty("receiverName")]
        public string ReceiverName { get; set; }

        [JsonProperty("receiverMobile")]
        public string ReceiverMobile { get; set; }

        [JsonProperty("receiverProvince")]
        public string ReceiverProvince { get; set; }

        [JsonProperty("receiverCity")]
        public string ReceiverCity { get; set; }

        [JsonProperty("receiverArea")]
        public string ReceiverArea { get; set; }

        [JsonProperty("receiverAddress")]
        public string ReceiverAddress { get; set; }

        [JsonProperty("receiverZip")]
        public string ReceiverZip { get; set; }

        [JsonProperty("expressId")]
        public string ExpressId { get; set; }

        [JsonProperty("expressCompany")]
        public string ExpressCompany { get; set; }

        [JsonProperty("itemOrderInfos")]
        public IList<ItemOrderInfo> ItemOrderInfos { get; set; }
    }

    /// <summary>订单中的一件商品（子订单）</summary>
    public class ItemOrderInfo
    {
        [JsonProperty("itemOrderId")]
        public string ItemOrderId { get; set; }

        [JsonProperty("itemId")]
        public string ItemId { get; set; }

        [JsonProperty("skuId")]
        public string SkuId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("skuAttributes")]
        public string SkuAttributes { get; set; }

        [JsonProperty("outerCode")]
        public string OuterCode { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("number")]
        public int Number { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }

        /// <summary>退款状态（空为无退款）</summary>
        [JsonProperty("refundStatus")]
        public string RefundStatus { get; set; }
    }
}
