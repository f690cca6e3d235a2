// Stand-in for the Amazon MWS Orders client library (MarketplaceWebServiceOrders): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace MarketplaceWebServiceOrders.Model
{
    /// <summary>GetOrderRequest</summary>
    public class GetOrderRequest
    {
    }

    /// <summary>GetOrderResult</summary>
    public class GetOrderResult
    {
    }

    /// <summary>ListOrderItemsByNextTokenRequest</summary>
    public class ListOrderItemsByNextTokenRequest
    {
    }

    /// <summary>ListOrderItemsByNextTokenResult</summary>
    public class ListOrderItemsByNextTokenResult
    {
    }

    /// <summary>ListOrderItemsRequest</summary>
    public class ListOrderItemsRequest
    {
    }

    /// <summary>ListOrderItemsResult</summary>
    public class ListOrderItemsResult
    {
    }

    /// <summary>ListOrdersByNextTokenRequest</summary>
    public class ListOrdersByNextTokenRequest
    {
    }

    /// <summary>ListOrdersByNextTokenResult</summary>
    public class ListOrdersByNextTokenResult
    {
    }

    /// <summary>ListOrdersRequest</summary>
    public class ListOrdersRequest
    {
        /// <summary>CreatedAfter</summary>
        public DateTime? CreatedAfter { get; set; }
        
        /// <summary>OrderStatus</summary>
        public object OrderStatus { get; set; }
    }

    /// <summary>ListOrdersResult</summary>
    public class ListOrdersResult
    {
    }
}
