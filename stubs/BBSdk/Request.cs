// Stand-in for the Beibei open-platform client SDK (BBSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BBSdk.Request
{
    /// <summary>OrderBactchGetRequest</summary>
    public class OrderBactchGetRequest : BBSdk.BaseRequest<BBSdk.Response.OrderBatchGetResponse>
    {
    }

    /// <summary>OrderDeliverChangeReshipRequest</summary>
    public class OrderDeliverChangeReshipRequest : BBSdk.BaseRequest<BBSdk.Response.OrderDeliverChangeReshipResponse>
    {
    }

    /// <summary>OrderRefundGetRequest</summary>
    public class OrderRefundGetRequest : BBSdk.BaseRequest<BBSdk.Response.OrderRefundGetResponse>
    {
    }

    /// <summary>OrderRefundListGetRequest</summary>
    public class OrderRefundListGetRequest : BBSdk.BaseRequest<BBSdk.Response.OrderRefundListGetResponse>
    {
    }

    /// <summary>OrderStatusGetRequest</summary>
    public class OrderStatusGetRequest : BBSdk.BaseRequest<BBSdk.Response.OrderStatusGetResponse>
    {
    }
}
