// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomPriceResponse
{
    /// <summary>PriceGetResponse</summary>
    public class PriceGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>PriceUpdateResponse</summary>
    public class PriceUpdateResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
