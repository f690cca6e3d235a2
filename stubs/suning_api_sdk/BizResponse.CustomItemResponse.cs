// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizResponse.CustomItemResponse
{
    /// <summary>BookBrandQueryResponse</summary>
    public class BookBrandQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
        /// <summary>品牌</summary>
        public List<suning_api_sdk.Models.CustomItemModel.BookBrandQuery> brand { get; set; }
    }

    /// <summary>BookItemAddResponse</summary>
    public class BookItemAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookItemGetResponse</summary>
    public class BookItemGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookItemQueryResponse</summary>
    public class BookItemQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookItemcontentsAddResponse</summary>
    public class BookItemcontentsAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookItemcontentsModifyResponse</summary>
    public class BookItemcontentsModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookItemdetailQueryResponse</summary>
    public class BookItemdetailQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookMainproductGetResponse</summary>
    public class BookMainproductGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookMainproductModifyResponse</summary>
    public class BookMainproductModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookProductGetResponse</summary>
    public class BookProductGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookProductdetailQueryResponse</summary>
    public class BookProductdetailQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>BookSalescatalogQueryResponse</summary>
    public class BookSalescatalogQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
        /// <summary>销售类目</summary>
        public List<suning_api_sdk.Models.CustomItemModel.BookSalescatalogQuery> salesCatalog { get; set; }
    }

    /// <summary>BrandQueryResponse</summary>
    public class BrandQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
        /// <summary>品牌</summary>
        public List<suning_api_sdk.Models.CustomItemModel.BrandQuery> brand { get; set; }
    }

    /// <summary>CategoryQueryResponse</summary>
    public class CategoryQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
        /// <summary>采购类目</summary>
        public List<suning_api_sdk.Models.CustomItemModel.CategoryQuery> category { get; set; }
    }

    /// <summary>ChilditemAddResponse</summary>
    public class ChilditemAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemAddResponse</summary>
    public class ItemAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemDelorresResponse</summary>
    public class ItemDelorresResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemDetailQueryResponse</summary>
    public partial class ItemDetailQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemGetResponse</summary>
    public partial class ItemGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemQueryResponse</summary>
    public class ItemQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemcontentsAddResponse</summary>
    public class ItemcontentsAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemcontentsModifyResponse</summary>
    public class ItemcontentsModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemparametersQueryResponse</summary>
    public class ItemparametersQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ItemsaleQueryResponse</summary>
    public class ItemsaleQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>MainproductGetResponse</summary>
    public class MainproductGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>MainproductModifyResponse</summary>
    public class MainproductModifyResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>PicAddResponse</summary>
    public class PicAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>PicDeleteResponse</summary>
    public class PicDeleteResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ProductGetResponse</summary>
    public class ProductGetResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ProductQueryResponse</summary>
    public class ProductQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ProductdetailQueryResponse</summary>
    public partial class ProductdetailQueryResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShelvesAddResponse</summary>
    public class ShelvesAddResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }

    /// <summary>ShelvesMoveResponse</summary>
    public class ShelvesMoveResponse : suning_api_sdk.BizResponse.ISuningResponse
    {
    }
}
