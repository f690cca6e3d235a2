// Stand-in for the Chuchujie open-platform client SDK (CCJ.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace CCJ.Api.Response
{
    /// <summary>OrderDeliveryResponse</summary>
    public class OrderDeliveryResponse : CCJ.Api.Response.BeltetraResponse
    {
    }

    /// <summary>OrdersGetResponse</summary>
    public class OrdersGetResponse : CCJ.Api.Response.BeltetraResponse
    {
    }

    /// <summary>ProductSearchListResponse</summary>
    public class ProductSearchListResponse : CCJ.Api.Response.BeltetraResponse
    {
    }
}
