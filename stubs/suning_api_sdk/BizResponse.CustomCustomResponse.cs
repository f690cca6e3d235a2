// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomCustomResponse
{
    /// <summary>OrderQueryResponse</summary>
    public partial class OrderQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>orderGetGetResponse</summary>
    public partial class orderGetGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>orderQueryQueryResponse</summary>
    public partial class orderQueryQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
