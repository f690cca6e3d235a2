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
    }

    /// <summary>OrderListGetResponse</summary>
    public class OrderListGetResponse : BBSdk.MResponse
    {
    }
}
