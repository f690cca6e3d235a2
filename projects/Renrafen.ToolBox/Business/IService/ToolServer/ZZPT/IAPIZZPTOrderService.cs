using ZZPTSDK.request;
using Renrafen.ToolBox.Common;
using ZZPTSDK.response;
namespace Renrafen.ToolBox.Business.IService.ToolServer.ZZPT
{
    /// <summary>
    /// Zhuanzhuan order calls for shipping, listing and detail.
    /// </summary>
    internal interface IAPIZZPTOrderService : Common.IServiceBase
    {
        #region 订单发货

        /// <summary>
        /// (转转拍卖)订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderLogisticsShipResponse OrderDeliver(OrderLogisticsShipRequest request, int shopId);

        #endregion

        #region 获取交易订单列表

        /// <summary>
        /// (转转拍卖)获取交易订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId);

        #endregion

        #region 获取单笔交易的详细信息

        /// <summary>
        /// (转转拍卖)获取单笔交易的详细信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderGetResponse OrderDetailGet(OrderGetRequest request, int shopId);

        #endregion
    }
}
