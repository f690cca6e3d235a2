// Stand-in for the Beibei open-platform client SDK (BBSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BBSdk.Response
{
    /// <summary>OrderBatchGetResponse</summary>
    public class OrderBatchGetResponse : BBSdk.MResponse
    {
    }

    /// <summary>OrderDeliverChangeReshipResponse</summary>
    public class OrderDeliverChangeReshipResponse : BBSdk.MResponse
    {
    }

    /// <summary>OrderRefundGetResponse</summary>
    public class OrderRefundGetResponse : BBSdk.MResponse
    {
    }

    /// <summary>OrderRefundListGetResponse</summary>
    public class OrderRefundListGetResponse : BBSdk.MResponse
    {
    }

    /// <summary>OrderStatusGetResponse</summary>
    public class OrderStatusGetResponse : BBSdk.MResponse
    {
    }
}
