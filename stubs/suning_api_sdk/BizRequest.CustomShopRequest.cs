// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomShopRequest
{
    /// <summary>ShopcategoryAddRequest</summary>
    public class ShopcategoryAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryAddResponse>
    {
    }

    /// <summary>ShopcategoryModifyRequest</summary>
    public class ShopcategoryModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryModifyResponse>
    {
    }

    /// <summary>ShopcategoryQueryRequest</summary>
    public class ShopcategoryQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryQueryResponse>
    {
        /// <summary>pageNo</summary>
        public object pageNo { get; set; }
        
        /// <summary>pageSize</summary>
        public object pageSize { get; set; }
    }

    /// <summary>ShopcategoryitemAddRequest</summary>
    public class ShopcategoryitemAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryitemAddResponse>
    {
    }

    /// <summary>ShopcategoryitemDeleteRequest</summary>
    public class ShopcategoryitemDeleteRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryitemDeleteResponse>
    {
    }

    /// <summary>ShopcategoryitemQueryRequest</summary>
    public class ShopcategoryitemQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryitemQueryResponse>
    {
    }

    /// <summary>ShopinfoGetRequest</summary>
    public class ShopinfoGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopinfoGetResponse>
    {
    }

    /// <summary>ShopinfoModifyRequest</summary>
    public class ShopinfoModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomShopResponse.ShopinfoModifyResponse>
    {
    }
}
