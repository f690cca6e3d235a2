/*
 * Shapes an order-list reply: OrderListGetResponse holds an OrderEntity mapped from the JSON
 * "order" key plus the raw Body text, and OrderEntity maps page, result, order list, count, page
 * number and cause, mostly as strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA
{
    public class OrderListGetResponse
    {
        [JsonProperty("order")]
        public OrderEntity order { get; set; }
        public string Body { get; set; }
    }
    [Serializable]
    public class OrderEntity
    {
        [JsonProperty("page")]
        public string Page { get; set; }
        [JsonProperty("result")]
        public string Result { get; set; }
        [JsonProperty("orderList")]
        public List<Order> OrderList { get; set; }
        [JsonProperty("orderCount")]
        public string OrderCount { get; set; }
        [JsonProperty("pageNum")]
        public string PageNum { get; set; }
        [JsonProperty("cause")]
        public string Cause { get; set; }
    }
}
