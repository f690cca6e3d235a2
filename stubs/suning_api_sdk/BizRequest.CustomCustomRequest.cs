// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomCustomRequest
{
    /// <summary>OrderQueryRequest</summary>
    public class OrderQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse>
    {
    }

    /// <summary>orderGetGetRequest</summary>
    public class orderGetGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse>
    {
    }

    /// <summary>orderQueryQueryRequest</summary>
    public class orderQueryQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse>
    {
    }
}
