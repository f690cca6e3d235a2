// Stand-in for the Zhe800 open-platform client SDK (Zhe800Sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Zhe800Sdk.Request.Order
{
    /// <summary>OrderDeliverRequest</summary>
    public class OrderDeliverRequest : Zhe800Sdk.BaseRequest<Zhe800Sdk.Response.Order.OrderDeliverResponse>
    {
        /// <summary>订单号（直连接口把它放在地址里）</summary>
        public long OrderId { get; set; }
    }

    /// <summary>OrderDetailGetRequest</summary>
    public class OrderDetailGetRequest : Zhe800Sdk.BaseRequest<Zhe800Sdk.Response.Order.OrderDetailGetResponse>
    {
        /// <summary>订单号（直连接口把它放在地址里）</summary>
        public long OrderId { get; set; }
    }

    /// <summary>OrderListGetRequest</summary>
    public class OrderListGetRequest : Zhe800Sdk.BaseRequest<Zhe800Sdk.Response.Order.OrderListGetResponse>
    {
    }
}
