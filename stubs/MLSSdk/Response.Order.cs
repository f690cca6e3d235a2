// Stand-in for the Meilishuo open-platform client SDK (MLSSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace MLSSdk.Response.Order
{
    /// <summary>ItemGetResponse</summary>
    public class ItemGetResponse
    {
    }

    /// <summary>OrderDeliverResponse</summary>
    public class OrderDeliverResponse
    {
    }

    /// <summary>OrderDetailGetResponse</summary>
    public class OrderDetailGetResponse
    {
    }

    /// <summary>OrderListGetResponse</summary>
    public class OrderListGetResponse
    {
    }

    /// <summary>ShopGetResponse</summary>
    public class ShopGetResponse
    {
    }
}
