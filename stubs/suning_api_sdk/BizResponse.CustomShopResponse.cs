// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomShopResponse
{
    /// <summary>ShopcategoryAddResponse</summary>
    public class ShopcategoryAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShopcategoryModifyResponse</summary>
    public class ShopcategoryModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShopcategoryQueryResponse</summary>
    public class ShopcategoryQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
        /// <summary>店铺自定义分类</summary>
        public List<suning_api_sdk.Models.CustomShopModel.ShopCategoryQuery> shopCategory { get; set; }
    }

    /// <summary>ShopcategoryitemAddResponse</summary>
    public class ShopcategoryitemAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShopcategoryitemDeleteResponse</summary>
    public class ShopcategoryitemDeleteResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShopcategoryitemQueryResponse</summary>
    public class ShopcategoryitemQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShopinfoGetResponse</summary>
    public class ShopinfoGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShopinfoModifyResponse</summary>
    public class ShopinfoModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
