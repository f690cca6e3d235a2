/*
 * Declares order, logistics and goods calls over RALVENIX request and response types, where every
 * member takes its request plus an int shop id and returns the response named after that request.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using RALVENIX.request;
    using RALVENIX.response;

    public interface IAPIMTOrder
    {
        /// <summary>
        /// GetIncrementOrderList and GetOrderList take different request types, so the request a
        /// caller builds decides which list call it makes.
        /// </summary>
        GetIncrementOrderListResponse GetIncrementOrderList(GetIncrementOrderListRequest request, int shopId);
        GetOrderDetailResponse GetOrderDetail(GetOrderDetailRequest request, int shopId);
        GetOrderListResponse GetOrderList(GetOrderListRequest request, int shopId);
        GetUnDeliverOrderResponse GetUnDeliverOrder(GetUnDeliverOrderRequest request, int shopId);
        LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId);
        OrderShipResponse OrderShip(OrderShipRequest request, int shopId);
        OrderStatusGetResponse OrderStatusGet(OrderStatusGetRequest request, int shopId);
        GetGoodsListResponse GetGoodsList(GetGoodsListRequest request, int shopId);//商品列表
        GoodsInformationGetResponse GoodsInformationGet(GoodsInformationGetRequest request, int shopId);//单品商品详情
    }
}
