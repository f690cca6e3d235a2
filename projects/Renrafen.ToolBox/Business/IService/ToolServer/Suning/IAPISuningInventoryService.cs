/*
 * Declares the Suning inventory contract: warehouse records are created, modified, deleted, listed
 * and read singly, an item's warehouse can be changed, and stock is read and updated. Every method
 * takes one request type from the SDK's CustomInventoryRequest namespace plus an int shopId and
 * returns the paired CustomInventoryResponse type, so callers build the SDK request themselves and
 * get the SDK response type back.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Suning
{
    /// <summary>
    /// Declared with no access modifier, so it is internal to its assembly, and it extends
    /// IServiceBase, whose members an implementer must also supply. InvaddressSet, InventoryGet and
    /// InventoryModify sit outside the warehouse region. The calls return the response object
    /// directly rather than a task, so a caller blocks until the implementation returns.
    /// </summary>
    interface IAPISuningInventoryService:IServiceBase
    {
        #region 仓库操作
        /// <summary>
        /// 新建仓库
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressAddResponse InvaddressAdd(suning_api_sdk.BizRequest.CustomInventoryRequest.InvaddressAddRequest request, int shopId);

        /// <summary>
        /// 修改仓库
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressModifyResponse InvaddressModify(suning_api_sdk.BizRequest.CustomInventoryRequest.InvaddressModifyRequest request, int shopId);

        /// <summary>
        /// 删除仓库
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressDeleteResponse InvaddressDelete(suning_api_sdk.BizRequest.CustomInventoryRequest.InvaddressDeleteRequest request, int shopId);

        /// <summary>
        /// 查询仓库列表
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressQueryResponse InvaddressQuery(suning_api_sdk.BizRequest.CustomInventoryRequest.InvaddressQueryRequest request, int shopId);

        /// <summary>
        /// 查询仓库信息
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressGetResponse InvaddressGet(suning_api_sdk.BizRequest.CustomInventoryRequest.InvaddressGetRequest request, int shopId);
        #endregion

        /// <summary>
        /// 修改商品所属仓库
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InvaddressSetResponse InvaddressSet(suning_api_sdk.BizRequest.CustomInventoryRequest.InvaddressSetRequest request, int shopId);

        /// <summary>
        /// 查询库存
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InventoryGetResponse InventoryGet(suning_api_sdk.BizRequest.CustomInventoryRequest.InventoryGetRequest request, int shopId);

        /// <summary>
        /// 更新库存
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomInventoryResponse.InventoryModifyResponse InventoryModify(suning_api_sdk.BizRequest.CustomInventoryRequest.InventoryModifyRequest request, int shopId);
    }
}
