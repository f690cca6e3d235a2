using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using Renrafen.ToolBox.Common;
using BeltaRel.Response.Price;
using BeltaRel.Request.Price;
using BeltaRel.request.ware;
using BeltaRel.response.ware;

namespace Renrafen.ToolBox.IService.ToolServer.Jd
{
    /// <summary>
    /// Wraps the JD item API. Every call except the batch price query takes shopId to pick that
    /// shop's credentials.
    /// </summary>
    interface IAPIJdItemService : IServiceBase
    {
        #region 批量价格查询
        /// <summary>
        /// 批量价格查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WarePriceGetResponse WareProductDetailSearchListGet(WarePriceGetRequest request);
        #endregion

        #region 商品管理
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareAddResponse WareAdd(WareAddRequest request, int shopId);

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareUpdateResponse WareUpdate(WareUpdateRequest request, int shopId);

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareDeleteResponse WareDelete(WareDeleteRequest request, int shopId);

        /// <summary>
        /// 单个商品查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareGetResponse WareGet(WareGetRequest request, int shopId);

        /// <summary>
        /// 商品上架
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareUpdateListingResponse WareUpdateListing(WareUpdateListingRequest request, int shopId);

        /// <summary>
        /// 商品下架
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareUpdateDelistingResponse WareUpdateDelisting(WareUpdateDelistingRequest request, int shopId);

        /// <summary>
        /// 商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareListResponse WareList(WareListRequest request, int shopId);

        /// <summary>
        /// 商品列表搜索
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareListSearchResponse WareListSearch(WareListSearchRequest request, int shopId);

        /// <summary>
        /// 获取下架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareDelistingGetResponse WareDelistingGet(WareDelistingGetRequest request, int shopId);

        /// <summary>
        /// 获取上架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareListingGetResponse WareListingGet(WareListingGetRequest request, int shopId);

        /// <summary>
        /// 上下架商品完整信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareReadSearchWare4ValidResponse WareReadSearch4Valid(WareReadSearchWare4ValidRequest request, int shopId);

        /// <summary>
        /// 查询商品主图
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareProductimageGetResponse WareProductimageGet(WareProductimageGetRequest request, int shopId);

        /// <summary>
        /// 查询多属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WarePropimgsGetResponse WarePropimgsGet(WarePropimgsGetRequest request, int shopId);

        /// <summary>
        /// 增加多属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WarePropimgAddResponse WarePropimgAdd(WarePropimgAddRequest request, int shopId);

        /// <summary>
        /// Updates image data for a ware in the given shop.
        /// </summary>
        ImageWriteUpdateResponse ImageWriteUpdate(ImageWriteUpdateRequest request, int shopId);

        /// <summary>
        /// 删除多属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WarePropimgDeleteResponse WarePropimgDelete(WarePropimgDeleteRequest request, int shopId);

        /// <summary>
        /// 更新多属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WarePropimgUpdateResponse WarePropimgUpdate(WarePropimgUpdateRequest request, int shopId);

        /// <summary>
        /// 批量查询商品图片信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WarePropimgsSearchResponse WarePropimgsSearch(WarePropimgsSearchRequest request, int shopId);

        /// <summary>
        /// 查询单个SKU信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BeltaRel.response.sku.SkuReadFindSkuByIdResponse SkuReadFindSkuByIdGet(BeltaRel.request.sku.SkuReadFindSkuByIdRequest request, int shopId);

        /// <summary>
        /// 查询商品SKU列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        BeltaRel.Response.Sku.SkuReadSearchSkuListResponse GetWareSkuList(BeltaRel.Request.Sku.SkuReadSearchSkuListRequest request, int shopId);
         #endregion
    }
}
