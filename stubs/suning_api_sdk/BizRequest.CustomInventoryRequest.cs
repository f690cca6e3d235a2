// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomInventoryRequest
{
    /// <summary>InvaddressAddRequest</summary>
    public class InvaddressAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressAddResponse>
    {
    }

    /// <summary>InvaddressDeleteRequest</summary>
    public class InvaddressDeleteRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressDeleteResponse>
    {
    }

    /// <summary>InvaddressGetRequest</summary>
    public class InvaddressGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressGetResponse>
    {
    }

    /// <summary>InvaddressModifyRequest</summary>
    public class InvaddressModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressModifyResponse>
    {
    }

    /// <summary>InvaddressQueryRequest</summary>
    public partial class InvaddressQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressQueryResponse>
    {
    }

    /// <summary>InvaddressSetRequest</summary>
    public class InvaddressSetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressSetResponse>
    {
    }

    /// <summary>InventoryGetRequest</summary>
    public class InventoryGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InventoryGetResponse>
    {
    }

    /// <summary>InventoryModifyRequest</summary>
    public class InventoryModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomInventoryResponse.InventoryModifyResponse>
    {
    }
}
