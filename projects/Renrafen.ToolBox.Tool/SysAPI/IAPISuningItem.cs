/*
 * Declares the suning_api_sdk item contract: category and brand queries, product and item queries
 * and details, adding items and adding or changing their contents, a sales query, shelves, child
 * items, pictures, and main-product reads and changes. Most operations come as a plain form and a
 * Book-prefixed form, and each form has its own request and response types, so a Book form never
 * shares a request type with the plain one. Every member takes its request plus an int shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using suning_api_sdk.BizRequest.CustomItemRequest;
    using suning_api_sdk.BizResponse.CustomItemResponse;

    public interface IAPISuningItem
    {
        /// <summary>
        /// CategoryQuery has no Book counterpart, while BookSalescatalogQuery below has no plain
        /// one.
        /// </summary>
        CategoryQueryResponse CategoryQuery(CategoryQueryRequest request, int shopId);
        BrandQueryResponse BrandQuery(BrandQueryRequest request, int shopId);
        BookBrandQueryResponse BookBrandQuery(BookBrandQueryRequest request, int shopId);
        BookSalescatalogQueryResponse BookSalescatalogQuery(BookSalescatalogQueryRequest request, int shopId);
        ProductQueryResponse ProductQuery(ProductQueryRequest request, int shopId);
        /// <summary>
        /// Detail reads come in pairs: ProductdetailQuery with BookProductdetailQuery, and
        /// ItemdetailQuery with BookItemdetailQuery.
        /// </summary>
        ProductdetailQueryResponse ProductdetailQuery(ProductdetailQueryRequest request, int shopId);
        BookProductdetailQueryResponse BookProductdetailQuery(BookProductdetailQueryRequest request, int shopId);
        ItemQueryResponse ItemQuery(ItemQueryRequest request, int shopId);
        BookItemQueryResponse BookItemQuery(BookItemQueryRequest request, int shopId);
        /// <summary>
        /// The method is spelled ItemdetailQuery while its request and response types use
        /// ItemDetail, and each name must be written exactly as declared.
        /// </summary>
        ItemDetailQueryResponse ItemdetailQuery(ItemDetailQueryRequest request, int shopId);
        BookItemdetailQueryResponse BookItemdetailQuery(BookItemdetailQueryRequest request, int shopId);
        ItemparametersQueryResponse ItemparametersQuery(ItemparametersQueryRequest request, int shopId);
        /// <summary>
        /// ItemAdd and ItemcontentsAdd each have a Book form, and ItemcontentsModify below follows
        /// the same pairing.
        /// </summary>
        ItemAddResponse ItemAdd(ItemAddRequest request, int shopId);
        BookItemAddResponse BookItemAdd(BookItemAddRequest request, int shopId);
        ItemcontentsAddResponse ItemcontentsAdd(ItemcontentsAddRequest request, int shopId);
        BookItemcontentsAddResponse BookItemcontentsAdd(BookItemcontentsAddRequest request, int shopId);
        ItemsaleQueryResponse ItemsaleQuery(ItemsaleQueryRequest request, int shopId);
        ItemcontentsModifyResponse ItemcontentsModify(ItemcontentsModifyRequest request, int shopId);
        BookItemcontentsModifyResponse BookItemcontentsModify(BookItemcontentsModifyRequest request, int shopId);
        /// <summary>
        /// The shelves, child-item and picture calls have no Book forms.
        /// </summary>
        ShelvesAddResponse ShelvesAdd(ShelvesAddRequest request, int shopId);
        ShelvesMoveResponse ShelvesMove(ShelvesMoveRequest request, int shopId);
        ChilditemAddResponse ChilditemAdd(ChilditemAddRequest request, int shopId);
        PicDeleteResponse PicDelete(PicDeleteRequest request, int shopId);
        PicAddResponse PicAdd(PicAddRequest request, int shopId);
        /// <summary>
        /// From here the get and main-product members again pair plain and Book forms, and
        /// ItemDelorres is the only member without a partner.
        /// </summary>
        BookProductGetResponse BookProductGet(BookProductGetRequest request, int shopId);
        ItemGetResponse ItemGet(ItemGetRequest request, int shopId);
        BookItemGetResponse BookItemGet(BookItemGetRequest request, int shopId);
        BookMainproductModifyResponse BookMainproductModify(BookMainproductModifyRequest request, int shopId);
        BookMainproductGetResponse BookMainproductGet(BookMainproductGetRequest request, int shopId);
        ItemDelorresResponse ItemDelorres(ItemDelorresRequest request, int shopId);
        MainproductModifyResponse MainproductModify(MainproductModifyRequest request, int shopId);
        MainproductGetResponse MainproductGet(MainproductGetRequest request, int shopId);
        ProductGetResponse ProductGet(ProductGetRequest request, int shopId);
     }
}
