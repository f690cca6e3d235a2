// Stand-in for the Zhe800 open-platform client SDK (Zhe800Sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zhe800Sdk.Request.Order
{
    /// <summary>OrderDeliverRequest</summary>
    public class OrderDeliverRequest : Zhe800Sdk.BaseRequest<Zhe800Sdk.Response.Order.OrderDeliverResponse>
    {
        /// <summary>订单号（直连接口把它放在地址里）</summary>
        [JsonProperty("order_id")]
        public long OrderId { get; set; }
    }

    /// <summary>OrderDetailGetRequest</summary>
    public class OrderDetailGetRequest : Zhe800Sdk.BaseRequest<Zhe800Sdk.Response.Order.OrderDetailGetResponse>
    {
        /// <summary>订单号（直连接口把它放在地址里）</summary>
        [JsonProperty("order_id")]
        public long OrderId { get; set; }
    }

    /// <summary>OrderListGetRequest：按创建时间或修改时间、订单状态（0 为全部）分页查订单</summary>
    public class OrderListGetRequest : Zhe800Sdk.BaseRequest<Zhe800Sdk.Response.Order.OrderListGetResponse>
    {
        /// <summary>页码（从 1 起）</summary>
        [JsonProperty("page")]
        public int Page { get; set; }

        /// <summary>每页条数</summary>
        [JsonProperty("per_page")]
        public int PerPage { get; set; }

        /// <summary>排序（0 创建时间倒序，10 修改时间倒序）</summary>
        [JsonProperty("sort_rule")]
        public string SortRule { get; set; }

        /// <summary>订单状态（0 为全部）</summary>
        [JsonProperty("order_state")]
        public int OrderState { get; set; }

        /// <summary>创建时间起</summary>
        [JsonProperty("start_time")]
        public DateTime? StartTime { get; set; }

        /// <summary>创建时间止</summary>
        [JsonProperty("end_time")]
        public DateTime? EndTime { get; set; }

        /// <summary>修改时间起</summary>
        [JsonProperty("upstart_time")]
        public DateTime? UpstartTime { get; set; }

        /// <summary>修改时间止</summary>
        [JsonProperty("upend_time")]
        public DateTime? UpendTime { get; set; }
    }
}
