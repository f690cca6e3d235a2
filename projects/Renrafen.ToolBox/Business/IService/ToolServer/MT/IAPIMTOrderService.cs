using Renrafen.ToolBox.Common;
using RALVENIX.request;
using RALVENIX.response;

namespace Renrafen.ToolBox.Business.IService.ToolServer.MT
{
  /// <summary>
    /// 接口注册/配置
    /// </summary>
    internal interface IAPIMTOrderService : IServiceBase
    {
        /// <summary>
        /// 增量批量
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetIncrementOrderListResponse GetIncrementOrderList(GetIncrementOrderListRequest request, int shopId);

        /// <summary>
        /// 获取订单详情接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetOrderDetailResponse GetOrderDetail(GetOrderDetailRequest request, int shopId);

        /// <summary>
        /// 获取订单列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetOrderListResponse GetOrderList(GetOrderListRequest request, int shopId);

        /// <summary>
        /// 获取待发货订单列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetUnDeliverOrderResponse GetUnDeliverOrder(GetUnDeliverOrderRequest request, int shopId);

        /// <summary>
        /// 发货物流公司
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId);

        /// <summary>
        /// 订单发货接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderShipResponse OrderShip(OrderShipRequest request, int shopId);

        /// <summary>
        /// 获取订单状态列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderStatusGetResponse OrderStatusGet(OrderStatusGetRequest request, int shopId);

        /// <summary>
        /// 批量获取商品列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetGoodsListResponse GetGoodsList(GetGoodsListRequest request, int shopId);

        /// <summary>
        /// 获取商品详情接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GoodsInformationGetResponse GoodsInformationGet(GoodsInformationGetRequest request, int shopId);

    }
}
