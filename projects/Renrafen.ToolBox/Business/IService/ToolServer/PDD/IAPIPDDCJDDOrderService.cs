using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.PDD
{
    /// <summary>
    /// Contract for the fds waybill calls: order list and single order lookup, waybill get, cancel
    /// and return, and collection-point staff lookup. Every call is tied to one shop through
    /// shopId.
    /// </summary>
    interface IAPIPDDCJDDOrderService : IServiceBase
    {
        #region 面单相关逻辑

        /// <summary>
        /// 查询批量获取订单信息的接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.fds.FdsOrderListGetResponse FdsOrderListGet(OBLALIA.Request.fds.FdsOrderListGetRequest request, int shopId);

        /// <summary>
        /// 获取单个订单的面单信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.fds.FdsOrderGetResponse FdsOrderGet(OBLALIA.Request.fds.FdsOrderGetRequest request, int shopId);

        /// <summary>
        /// 获取电子面单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.fds.FdsWaybillGetResponse FdsWaybillGet(OBLALIA.Request.fds.FdsWaybillGetRequest request, int shopId);

        /// <summary>
        /// 取消电子面单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.fds.FdsWaybillCancelResponse FdsWaybillCancel(OBLALIA.Request.fds.FdsWaybillCancelRequest request, int shopId);

        /// <summary>
        /// 退回面单到驿站，申请重新面单。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.fds.FdsWaybillReturnResponse FdsWaybillReturn(OBLALIA.Request.fds.FdsWaybillReturnRequest request, int shopId);

        /// <summary>
        /// 获取代收点员工信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.fds.FdsRoleGetResponse FdsRoleGet(OBLALIA.Request.fds.FdsRoleGetRequest request, int shopId);

        #endregion

    }
}
