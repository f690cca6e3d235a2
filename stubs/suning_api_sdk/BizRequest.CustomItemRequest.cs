// Stand-in for the Suning open-platform client SDK (suning_api_sdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace suning_api_sdk.BizRequest.CustomItemRequest
{
    /// <summary>BookBrandQueryRequest</summary>
    public class BookBrandQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookBrandQueryResponse>
    {
        /// <summary>pageNo</summary>
        public object pageNo { get; set; }
        
        /// <summary>pageSize</summary>
        public object pageSize { get; set; }
    }

    /// <summary>BookItemAddRequest</summary>
    public class BookItemAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookItemAddResponse>
    {
    }

    /// <summary>BookItemGetRequest</summary>
    public class BookItemGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookItemGetResponse>
    {
    }

    /// <summary>BookItemQueryRequest</summary>
    public class BookItemQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookItemQueryResponse>
    {
    }

    /// <summary>BookItemcontentsAddRequest</summary>
    public class BookItemcontentsAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsAddResponse>
    {
    }

    /// <summary>BookItemcontentsModifyRequest</summary>
    public class BookItemcontentsModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsModifyResponse>
    {
    }

    /// <summary>BookItemdetailQueryRequest</summary>
    public class BookItemdetailQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookItemdetailQueryResponse>
    {
    }

    /// <summary>BookMainproductGetRequest</summary>
    public class BookMainproductGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductGetResponse>
    {
    }

    /// <summary>BookMainproductModifyRequest</summary>
    public class BookMainproductModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductModifyResponse>
    {
    }

    /// <summary>BookProductGetRequest</summary>
    public class BookProductGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookProductGetResponse>
    {
    }

    /// <summary>BookProductdetailQueryRequest</summary>
    public class BookProductdetailQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookProductdetailQueryResponse>
    {
    }

    /// <summary>BookSalescatalogQueryRequest</summary>
    public class BookSalescatalogQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BookSalescatalogQueryResponse>
    {
        /// <summary>pageNo</summary>
        public object pageNo { get; set; }
        
        /// <summary>pageSize</summary>
        public object pageSize { get; set; }
    }

    /// <summary>BrandQueryRequest</summary>
    public class BrandQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.BrandQueryResponse>
    {
        /// <summary>pageNo</summary>
        public object pageNo { get; set; }
        
        /// <summary>pageSize</summary>
        public object pageSize { get; set; }
    }

    /// <summary>CategoryQueryRequest</summary>
    public class CategoryQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.CategoryQueryResponse>
    {
        /// <summary>pageNo</summary>
        public object pageNo { get; set; }
        
        /// <summary>pageSize</summary>
        public object pageSize { get; set; }
    }

    /// <summary>ChilditemAddRequest</summary>
    public class ChilditemAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ChilditemAddResponse>
    {
    }

    /// <summary>ItemAddRequest</summary>
    public class ItemAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemAddResponse>
    {
    }

    /// <summary>ItemDelorresRequest</summary>
    public class ItemDelorresRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemDelorresResponse>
    {
    }

    /// <summary>ItemDetailQueryRequest</summary>
    public partial class ItemDetailQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemDetailQueryResponse>
    {
    }

    /// <summary>ItemGetRequest</summary>
    public partial class ItemGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemGetResponse>
    {
    }

    /// <summary>ItemQueryRequest</summary>
    public class ItemQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemQueryResponse>
    {
    }

    /// <summary>ItemcontentsAddRequest</summary>
    public class ItemcontentsAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsAddResponse>
    {
    }

    /// <summary>ItemcontentsModifyRequest</summary>
    public class ItemcontentsModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsModifyResponse>
    {
    }

    /// <summary>ItemparametersQueryRequest</summary>
    public class ItemparametersQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemparametersQueryResponse>
    {
    }

    /// <summary>ItemsaleQueryRequest</summary>
    public class ItemsaleQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ItemsaleQueryResponse>
    {
    }

    /// <summary>MainproductGetRequest</summary>
    public class MainproductGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.MainproductGetResponse>
    {
    }

    /// <summary>MainproductModifyRequest</summary>
    public class MainproductModifyRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.MainproductModifyResponse>
    {
    }

    /// <summary>PicAddRequest</summary>
    public class PicAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.PicAddResponse>
    {
    }

    /// <summary>PicDeleteRequest</summary>
    public class PicDeleteRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.PicDeleteResponse>
    {
    }

    /// <summary>ProductGetRequest</summary>
    public class ProductGetRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ProductGetResponse>
    {
    }

    /// <summary>ProductQueryRequest</summary>
    public class ProductQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ProductQueryResponse>
    {
    }

    /// <summary>ProductdetailQueryRequest</summary>
    public partial class ProductdetailQueryRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ProductdetailQueryResponse>
    {
    }

    /// <summary>ShelvesAddRequest</summary>
    public class ShelvesAddRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ShelvesAddResponse>
    {
    }

    /// <summary>ShelvesMoveRequest</summary>
    public class ShelvesMoveRequest : suning_api_sdk.BizRequest.BaseRequest<suning_api_sdk.BizResponse.CustomItemResponse.ShelvesMoveResponse>
    {
    }
}
