// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomCommonRequest
{
    /// <summary>DecryptGetRequest</summary>
    public partial class DecryptGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCommonResponse.DecryptGetResponse>
    {
    }

    /// <summary>EncryptGetRequest</summary>
    public class EncryptGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomCommonResponse.EncryptGetResponse>
    {
    }
}
