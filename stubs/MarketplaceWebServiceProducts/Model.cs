// Stand-in for the Amazon MWS Products client library (MarketplaceWebServiceProducts): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace MarketplaceWebServiceProducts.Model
{
    /// <summary>GetMatchingProductRequest</summary>
    public class GetMatchingProductRequest
    {
    }

    /// <summary>GetMatchingProductResult</summary>
    public class GetMatchingProductResult
    {
    }

    /// <summary>ListMatchingProductsRequest</summary>
    public class ListMatchingProductsRequest
    {
    }

    /// <summary>ListMatchingProductsResult</summary>
    public class ListMatchingProductsResult
    {
    }
}
