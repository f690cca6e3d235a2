// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomCommonResponse
{
    /// <summary>DecryptGetResponse</summary>
    public partial class DecryptGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>EncryptGetResponse</summary>
    public class EncryptGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
