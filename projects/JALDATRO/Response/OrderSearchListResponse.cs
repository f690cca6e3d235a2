/*
 * Maps an order search reply: data gives page, size and total as ints plus shop_order_list of
 * ShopOrderDetail items. Unlike the order list reply, these paging numbers are typed int, so
 * non-numeric values fail deserialization.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{ 
    public class OrderSearchListResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public OrderSerachListData Data { get; set; }
    }

    public class OrderSerachListData
    {
        [JsonProperty("page")]
        public int page { get; set; }
        [JsonProperty("total")]
        public int total { get; set; }
        [JsonProperty("size")]
        public int size { get; set; }
        [JsonProperty("shop_order_list")]
        public List<ShopOrderDetail> ShopOrderList { get; set; }
    }
}
