// Stand-in for the Beibei open-platform client SDK (BBSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BBSdk.Request.Order
{
    /// <summary>OrderDeliverRequest</summary>
    public class OrderDeliverRequest : BBSdk.BaseRequest<BBSdk.Response.Order.OrderDeliverResponse>
    {
        /// <summary>订单号</summary>
        public string Oid { get; set; }
        /// <summary>快递公司代码</summary>
        public string Company { get; set; }
        /// <summary>运单号</summary>
        public string OutSid { get; set; }
    }

    /// <summary>OrderDetailGetRequest</summary>
    public class OrderDetailGetRequest : BBSdk.BaseRequest<BBSdk.Response.Order.OrderDetailGetResponse>
    {
        /// <summary>订单号</summary>
        public string Oid { get; set; }
    }

    /// <summary>OrderListGetRequest</summary>
    public class OrderListGetRequest : BBSdk.BaseRequest<BBSdk.Response.Order.OrderListGetResponse>
    {
        /// <summary>时间条件的字段（如 pay_time）</summary>
        public string TimeRange { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        /// <summary>订单状态，0 为全部</summary>
        public int Status { get; set; }
        /// <summary>页码（0 与 1 都是第一页）</summary>
        public int Page { get; set; }
        public int PageSize { get; set; }
    }
}
