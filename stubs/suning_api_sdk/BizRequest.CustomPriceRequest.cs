// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomPriceRequest
{
    /// <summary>PriceGetRequest</summary>
    public class PriceGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomPriceResponse.PriceGetResponse>
    {
    }

    /// <summary>PriceUpdateRequest</summary>
    public class PriceUpdateRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomPriceResponse.PriceUpdateResponse>
    {
    }
}
