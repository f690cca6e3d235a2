// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomInventoryResponse
{
    /// <summary>InvaddressAddResponse</summary>
    public class InvaddressAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InvaddressDeleteResponse</summary>
    public class InvaddressDeleteResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InvaddressGetResponse</summary>
    public class InvaddressGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InvaddressModifyResponse</summary>
    public class InvaddressModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InvaddressQueryResponse</summary>
    public partial class InvaddressQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InvaddressSetResponse</summary>
    public class InvaddressSetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InventoryGetResponse</summary>
    public class InventoryGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>InventoryModifyResponse</summary>
    public class InventoryModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
