using BeltaRel.Request.Category;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Category;
using BeltaRel.Response.Ware;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Jd
{
    /// <summary>
    /// 接口注册/配置-商家类目属性相关接口
    /// </summary>
    internal interface IAPIJdCategoryService : IServiceBase
    {
        /// <summary>
        /// 商家类目属性相关接口查询二级/三级类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId);

        /// <summary>
        /// 商家类目属性相关接口-查询类目属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        CategoryAttributeSearchResponse CategoryAttributeSearch(CategoryAttributeSearchRequest request, int shopId);

        /// <summary>
        /// 商家类目属性相关接口-查询类目属性值
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        CategoryAttributeValueSearchResponse CategoryAttributeValueSearch(CategoryAttributeValueSearchRequest request, int shopId);

        /// <summary>
        /// 提交商品SKU属性关系对
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WareAddVenderSellSkuResponse WareAddVenderSellSku(WareAddVenderSellSkuRequest request, int shopId);

        /// <summary>
        /// 商品修改卖家商品SKU属性关系
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WareUpdateVenderSellSkuResponse WareUpdateVenderSellSku(WareUpdateVenderSellSkuRequest request, int shopId);
    }
}
