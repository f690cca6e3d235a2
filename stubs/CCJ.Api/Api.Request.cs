// Stand-in for the Chuchujie open-platform client SDK (CCJ.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace CCJ.Api.Request
{
    /// <summary>OrderDeliveryRequest</summary>
    public class OrderDeliveryRequest : CCJ.Api.Request.BaseRequest<CCJ.Api.Response.OrderDeliveryResponse>
    {
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : CCJ.Api.Request.BaseRequest<CCJ.Api.Response.OrdersGetResponse>
    {
    }

    /// <summary>ProductSearchListRequest</summary>
    public class ProductSearchListRequest : CCJ.Api.Request.BaseRequest<CCJ.Api.Response.ProductSearchListResponse>
    {
        /// <summary>GoodsId</summary>
        public string GoodsId { get; set; }
    }
}
