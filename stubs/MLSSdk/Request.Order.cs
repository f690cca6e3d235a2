// Stand-in for the Meilishuo open-platform client SDK (MLSSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace MLSSdk.Request.Order
{
    /// <summary>ItemGetRequest</summary>
    public class ItemGetRequest
    {
    }

    /// <summary>OrderDeliverRequest</summary>
    public class OrderDeliverRequest
    {
    }

    /// <summary>OrderDetailGetRequest</summary>
    public class OrderDetailGetRequest
    {
    }

    /// <summary>OrderListGetRequest</summary>
    public class OrderListGetRequest
    {
    }

    /// <summary>ShopGetRequest</summary>
    public class ShopGetRequest
    {
    }
}
