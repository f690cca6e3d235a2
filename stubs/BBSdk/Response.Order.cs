// Stand-in for the Beibei open-platform client SDK (BBSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BBSdk.Response.Order
{
    /// <summary>OrderDeliverResponse</summary>
    public class OrderDeliverResponse : BBSdk.MResponse
    {
    }

    /// <summary>OrderDetailGetResponse</summary>
    public class OrderDetailGetResponse : BBSdk.MResponse
    {
        [Newtonsoft.Json.JsonProperty("data")] public BBSdk.Domain.Order.OrderDetailInfo OrderDetail { get; set; }
    }

    /// <summary>OrderListGetResponse</summary>
    public class OrderListGetResponse : BBSdk.MResponse
    {
        /// <summary>符合条件的订单总数</summary>
        [Newtonsoft.Json.JsonProperty("count")] public int Count { get; set; }
        /// <summary>本页订单</summary>
        [Newtonsoft.Json.JsonProperty("data")] public List<BBSdk.Domain.Order.OrderDetailInfo> Info { get; set; }
    }
}
