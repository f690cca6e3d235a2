/*
 * Declares the Suning product contract, grouped by region into standard category lookup, brand
 * lookup, book and audio-visual catalogues, the product library, and items sold in the shop. Many
 * operations come in pairs, a general form and a Book-prefixed form (ItemAdd and BookItemAdd,
 * ItemcontentsModify and BookItemcontentsModify, MainproductGet and BookMainproductGet, ProductGet
 * and BookProductGet), and each form has its own request and response types from the SDK's
 * CustomItemRequest and CustomItemResponse namespaces, so the two forms of a pair are not
 * interchangeable. Every method takes one request and an int shopId and returns the paired
 * response synchronously.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Suning
{
    /// <summary>
    /// Internal by default since it carries no access modifier, and it extends IServiceBase, so an
    /// implementer supplies those members too. The last region spans most of the interface: after
    /// the shop item queries it also holds adding and modifying items and their extended content,
    /// the shelving calls ShelvesAdd, ShelvesMove and ChilditemAdd, adding and deleting
    /// sub-pictures, taking a single sub-item or sale version off sale with ItemDelorres, and the
    /// main-product get and modify calls. Nothing in these signatures enforces an order between
    /// calls; any sequencing has to come from the caller.
    /// </summary>
    interface IAPISuningItemService : IServiceBase
    {
        #region 商品类目
        /// <summary>
        /// 查询苏宁标准类目
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.CategoryQueryResponse CategoryQuery(suning_api_sdk.BizRequest.CustomItemRequest.CategoryQueryRequest request, int shopId);
        #endregion

        #region 商品品牌

        /// <summary>
        /// 查询品牌
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BrandQueryResponse BrandQuery(suning_api_sdk.BizRequest.CustomItemRequest.BrandQueryRequest request, int shopId);

        #endregion

        #region 图书音像
        /// <summary>
        /// 查询图书商品品牌列表
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookBrandQueryResponse BookBrandQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookBrandQueryRequest request, int shopId);

        /// <summary>
        /// 查询商品图书音像分目录
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookSalescatalogQueryResponse BookSalescatalogQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookSalescatalogQueryRequest request, int shopId);
        #endregion

        #region 商品库
        /// <summary>
        /// 查询商品库中的商品
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ProductQueryResponse ProductQuery(suning_api_sdk.BizRequest.CustomItemRequest.ProductQueryRequest request, int shopId);

        /// <summary>
        /// 查询商品库中商品明细
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ProductdetailQueryResponse ProductdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.ProductdetailQueryRequest request, int shopId);

        /// <summary>
        /// 查询图书商品库中商品明细
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookProductdetailQueryResponse BookProductdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookProductdetailQueryRequest request, int shopId);
        #endregion

        #region 店铺内商品

        /// <summary>
        /// 查询店铺售卖的产品列表请求
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemQueryResponse ItemQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemQueryRequest request, int shopId);

        /// <summary>
        /// 查询店铺售卖的图书产品列表请求
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookItemQueryResponse BookItemQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookItemQueryRequest request, int shopId);

        /// <summary>
        /// 查询单个商品详情
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemDetailQueryResponse ItemdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemDetailQueryRequest request, int shopId);

        /// <summary>
        /// 查询单个图书商品详情
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookItemdetailQueryResponse BookItemdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookItemdetailQueryRequest request, int shopId);

        /// <summary>
        /// 查询货号分类参数与销售属性参数
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemparametersQueryResponse ItemparametersQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemparametersQueryRequest request, int shopId);

        /// <summary>
        /// 货号新增接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemAddResponse ItemAdd(suning_api_sdk.BizRequest.CustomItemRequest.ItemAddRequest request, int shopId);

        /// <summary>
        /// 图书商品新增接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookItemAddResponse BookItemAdd(suning_api_sdk.BizRequest.CustomItemRequest.BookItemAddRequest request, int shopId);

        /// <summary>
        /// 货号扩展信息新增接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsAddResponse ItemcontentsAdd(suning_api_sdk.BizRequest.CustomItemRequest.ItemcontentsAddRequest request, int shopId);

        /// <summary>
        /// 图书类货号扩展信息新增接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsAddResponse BookItemcontentsAdd(suning_api_sdk.BizRequest.CustomItemRequest.BookItemcontentsAddRequest request, int shopId);

        /// <summary>
        /// 查询商品销售属性接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemsaleQueryResponse ItemsaleQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemsaleQueryRequest request, int shopId);

        /// <summary>
        /// 货号信息修改接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsModifyResponse ItemcontentsModify(suning_api_sdk.BizRequest.CustomItemRequest.ItemcontentsModifyRequest request, int shopId);

        /// <summary>
        /// 图书货号信息修改接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsModifyResponse BookItemcontentsModify(suning_api_sdk.BizRequest.CustomItemRequest.BookItemcontentsModifyRequest request, int shopId);

        /// <summary>
        /// 商品上架-新建销售版本
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ShelvesAddResponse ShelvesAdd(suning_api_sdk.BizRequest.CustomItemRequest.ShelvesAddRequest request, int shopId);

        /// <summary>
        /// 商品上架-销售版本迁移
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ShelvesMoveResponse ShelvesMove(suning_api_sdk.BizRequest.CustomItemRequest.ShelvesMoveRequest request, int shopId);

        /// <summary>
        /// 商品上架-两层架构方式1-单销售属性
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ChilditemAddResponse ChilditemAdd(suning_api_sdk.BizRequest.CustomItemRequest.ChilditemAddRequest request, int shopId);

        /// <summary>
        /// 删除最终销售版本商品子图
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.PicDeleteResponse PicDelete(suning_api_sdk.BizRequest.CustomItemRequest.PicDeleteRequest request, int shopId);

        /// <summary>
        /// 新增最终销售版本商品子图
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.PicAddResponse PicAdd(suning_api_sdk.BizRequest.CustomItemRequest.PicAddRequest request, int shopId);

        /// <summary>
        /// 图书商品库中的商品列表
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookProductGetResponse BookProductGet(suning_api_sdk.BizRequest.CustomItemRequest.BookProductGetRequest request, int shopId);

        /// <summary>
        /// 查询单个货号详情
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemGetResponse ItemGet(suning_api_sdk.BizRequest.CustomItemRequest.ItemGetRequest request, int shopId);

        /// <summary>
        /// 查询单个图书产品详情
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookItemGetResponse BookItemGet(suning_api_sdk.BizRequest.CustomItemRequest.BookItemGetRequest request, int shopId);

        /// <summary>
        /// 修改图书主商品信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductModifyResponse BookMainproductModify(suning_api_sdk.BizRequest.CustomItemRequest.BookMainproductModifyRequest request, int shopId);

        /// <summary>
        /// 获取图书主商品信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductGetResponse BookMainproductGet(suning_api_sdk.BizRequest.CustomItemRequest.BookMainproductGetRequest request, int shopId);

        /// <summary>
        /// 单个子商品/销售版本下架
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ItemDelorresResponse ItemDelorres(suning_api_sdk.BizRequest.CustomItemRequest.ItemDelorresRequest request, int shopId);

        /// <summary>
        /// 修改商品信息接口
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.MainproductModifyResponse MainproductModify(suning_api_sdk.BizRequest.CustomItemRequest.MainproductModifyRequest request, int shopId);

        /// <summary>
        /// 获取商品主信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.MainproductGetResponse MainproductGet(suning_api_sdk.BizRequest.CustomItemRequest.MainproductGetRequest request, int shopId);

        /// <summary>
        /// 获取商品库中的商品列表
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomItemResponse.ProductGetResponse ProductGet(suning_api_sdk.BizRequest.CustomItemRequest.ProductGetRequest request, int shopId);
        #endregion
    }
}
