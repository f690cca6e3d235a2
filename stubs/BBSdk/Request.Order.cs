// Stand-in for the Beibei open-platform client SDK (BBSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BBSdk.Request.Order
{
    /// <summary>OrderDeliverRequest</summary>
    public class OrderDeliverRequest : BBSdk.BaseRequest<BBSdk.Response.Order.OrderDeliverResponse>
    {
    }

    /// <summary>OrderDetailGetRequest</summary>
    public class OrderDetailGetRequest : BBSdk.BaseRequest<BBSdk.Response.Order.OrderDetailGetResponse>
    {
    }

    /// <summary>OrderListGetRequest</summary>
    public class OrderListGetRequest : BBSdk.BaseRequest<BBSdk.Response.Order.OrderListGetResponse>
    {
    }
}
