/*
 * Declares the Suning shop contract: in-shop categories are created, searched and updated, item
 * numbers are listed under, added to and removed from a category, and shop information is read and
 * updated. Each method takes a request from the SDK's CustomShopRequest namespace and an int
 * shopId and returns the paired CustomShopResponse type, so category changes go through
 * ShopcategoryAdd and ShopcategoryModify while category membership goes through the
 * Shopcategoryitem calls.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Suning
{
    /// <summary>
    /// Declared with no access modifier, so it is internal to its assembly, and it extends
    /// IServiceBase, whose members an implementer must also provide. The signatures fix no order
    /// between calls, and each call returns the SDK response object directly rather than a task.
    /// </summary>
    interface IAPISuningShopService : IServiceBase
    {
        /// <summary>
        /// 新建店内分类
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryAddResponse ShopcategoryAdd(suning_api_sdk.BizRequest.CustomShopRequest.ShopcategoryAddRequest request, int shopId);

        /// <summary>
        /// 检索分类
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryQueryResponse ShopcategoryQuery(suning_api_sdk.BizRequest.CustomShopRequest.ShopcategoryQueryRequest request, int shopId);

        /// <summary>
        /// 查询店内分类下货号列表
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryitemQueryResponse ShopcategoryitemQuery(suning_api_sdk.BizRequest.CustomShopRequest.ShopcategoryitemQueryRequest request, int shopId);

        /// <summary>
        /// 添加产品至分类
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryitemAddResponse ShopcategoryitemAdd(suning_api_sdk.BizRequest.CustomShopRequest.ShopcategoryitemAddRequest request, int shopId);

        /// <summary>
        /// 更新店内分类
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryModifyResponse ShopcategoryModify(suning_api_sdk.BizRequest.CustomShopRequest.ShopcategoryModifyRequest request, int shopId);

        /// <summary>
        /// 更新店铺信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopinfoModifyResponse ShopinfoModify(suning_api_sdk.BizRequest.CustomShopRequest.ShopinfoModifyRequest request, int shopId);


        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopinfoGetResponse ShopinfoGet(suning_api_sdk.BizRequest.CustomShopRequest.ShopinfoGetRequest request, int shopId);

        /// <summary>
        /// 删除店内类目下货号
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomShopResponse.ShopcategoryitemDeleteResponse ShopcategoryitemDelete(suning_api_sdk.BizRequest.CustomShopRequest.ShopcategoryitemDeleteRequest request, int shopId);
    }
}
