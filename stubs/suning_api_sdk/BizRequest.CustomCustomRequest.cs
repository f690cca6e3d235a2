// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomCustomRequest
{
    /// <summary>OrderQueryRequest</summary>
    public partial class OrderQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse>
    {
    }

    /// <summary>orderGetGetRequest</summary>
    public partial class orderGetGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse>
    {
    }

    /// <summary>orderQueryQueryRequest</summary>
    public partial class orderQueryQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse>
    {
    }
}
