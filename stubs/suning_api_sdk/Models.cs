// Stand-in for the Suning open-platform client SDK (suning_api_sdk): the data models and the freight-template query, only the members that this program's files use; written from their callers.
using System.Collections.Generic;

namespace suning_api_sdk.Models
{
    /// <summary>分页信息</summary>
    public class RespHead : ResponseHead
    {
    }

    /// <summary>业务错误</summary>
    public class RespError : ResponseError
    {
    }
}

namespace suning_api_sdk.Models.CustomItemModel
{
    /// <summary>采购类目</summary>
    public class CategoryQuery
    {
        public string categoryCode { get; set; }

        public string categoryName { get; set; }

        /// <summary>类目路径</summary>
        public string descPath { get; set; }

        /// <summary>是否末级：Y/N</summary>
        public string isBottom { get; set; }
    }

    /// <summary>品牌</summary>
    public class BrandQuery
    {
        public string brandCode { get; set; }

        public string brandName { get; set; }

        public string categoryCode { get; set; }
    }

    /// <summary>文化用品品牌</summary>
    public class BookBrandQuery
    {
        public string brandCode { get; set; }

        public string brandName { get; set; }

        public string categoryCode { get; set; }
    }

    /// <summary>文化用品销售类目</summary>
    public class BookSalescatalogQuery
    {
        public string salesCatalogCode { get; set; }

        public string salesCatalogName { get; set; }

        public string parentCatalogCode { get; set; }

        public int grade { get; set; }

        public string heirarchyDesc { get; set; }

        public bool isBottom { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomShopModel
{
    /// <summary>店铺一级自定义分类</summary>
    public class ShopCategoryQuery
    {
        public string firstCategoryCode { get; set; }

        public string firstCategoryName { get; set; }

        /// <summary>二级分类</summary>
        public List<SecondCategory> secondCategory { get; set; }
    }

    /// <summary>店铺二级自定义分类</summary>
    public class SecondCategory
    {
        public string secondCategoryCode { get; set; }

        public string secondCategoryName { get; set; }
    }
}

namespace suning_api_sdk.Models.CustomSaleModel
{
    /// <summary>运费模板</summary>
    public class QueryFreighttemplate
    {
        public string freighttemplateid { get; set; }

        public string freighttemplatename { get; set; }

        /// <summary>运送方式</summary>
        public string shippingtype { get; set; }
    }
}

namespace suning_api_sdk.BizRequest.CustomSaleRequest
{
    /// <summary>FreighttemplateQueryRequest</summary>
    public class FreighttemplateQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomSaleResponse.FreighttemplateQueryResponse>
    {
        /// <summary>pageNo</summary>
        public object pageNo { get; set; }

        /// <summary>pageSize</summary>
        public object pageSize { get; set; }
    }
}

namespace suning_api_sdk.BizResponse.CustomSaleResponse
{
    /// <summary>FreighttemplateQueryResponse</summary>
    public class FreighttemplateQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
        /// <summary>运费模板</summary>
        public List<suning_api_sdk.Models.CustomSaleModel.QueryFreighttemplate> freightTemplate { get; set; }
    }
}
