using Renrafen.ToolBox.Common;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;

namespace Renrafen.ToolBox.IService.ToolServer.Jd
{
    /// <summary>
    /// Wraps JD SKU calls for adding, changing and deleting SKUs and updating their stock and
    /// price, each made for the given shop.
    /// </summary>
    interface IAPIJdSKUService : IServiceBase
    {
        /// <summary>
        /// SKU添加
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareSkuAddResponse SkuAdd(WareSkuAddRequest request, int shopId);

        /// <summary>
        /// SKU修改
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareSkuUpdateResponse SkuUpdate(WareSkuUpdateRequest request, int shopId);

        /// <summary>
        /// SKU删除
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareSkuDeleteResponse SkuDelete(WareSkuDeleteRequest request, int shopId);

        /// <summary>
        /// 单个SKU查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareSkuGetResponse SkuGet(WareSkuGetRequest request, int shopId);

        /// <summary>
        /// SKU库存更新
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺id</param>
        /// <returns></returns>
        WareSkuStockUpdateResponse SkuStockUpdate(WareSkuStockUpdateRequest request, int shopId);

        /// <summary>
        /// SKU价格更新
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        WareSkuPriceUpdateResponse SkuPriceUpdate(WareSkuPriceUpdateRequest request, int shopId);

        /// <summary>
        /// SKU运费模版自定义运费查询
        /// </summary>
        /// <returns></returns>
        BeltaRel.Response.Ware.SkuCustomGetResponse SkuCustomGet(BeltaRel.Request.Ware.SkuCustomGetRequest request, int shopId);

        /// <summary>
        /// 批量查询SKU信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WareSkusGetResponse SkusGet(WareSkusGetRequest request, int shopId); 
    }
}
