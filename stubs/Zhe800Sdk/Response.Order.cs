// Stand-in for the Zhe800 open-platform client SDK (Zhe800Sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Zhe800Sdk.Response.Order
{
    /// <summary>OrderDeliverResponse</summary>
    public class OrderDeliverResponse : Zhe800Sdk.MResponse
    {
    }

    /// <summary>OrderDetailGetResponse</summary>
    public class OrderDetailGetResponse : Zhe800Sdk.MResponse
    {
    }

    /// <summary>OrderListGetResponse</summary>
    public class OrderListGetResponse : Zhe800Sdk.MResponse
    {
    }
}
