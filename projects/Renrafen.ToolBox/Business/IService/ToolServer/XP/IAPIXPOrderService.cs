using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Model;
using ShopeeSDK.Request;
using ShopeeSDK.Response;
namespace Renrafen.ToolBox.Business.IService.ToolServer.XP
{
    /// <summary>
    /// 虾皮API服务
    /// </summary>
    internal interface IAPIXPOrderService : Common.IServiceBase
    {
        #region 查询订单列表

        /// <summary>
        /// 查询订单列表 1.1.1
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetOrderListResponse GetOrders(GetOrderListRequest request, int shopId);

        #endregion

        #region 查询订单状态改变的列表

        /// <summary>
        /// 查询订单状态改变的列表 1.1.2
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId);

        /// <summary>
        /// 查询订单状态改变的列表 1.1.2
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId, string session);

        #endregion

        #region 获取订单详情

        /// <summary>
        /// 获取订单详情 1.1.3
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId);

        /// <summary>
        /// 获取订单详情 1.1.3
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId, string session);

        #endregion 

        #region 获取订单的资金信息

        /// <summary>
        /// 获取订单的资金信息 1.1.4
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetEscrowDetailsResponse GetEscrowDetail(GetEscrowDetailsRequest request, int shopId);

        #endregion

        #region 为卖家订单添加备注

        /// <summary>
        /// 为卖家订单添加备注 1.1.5
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        AddOrderNoteResponse AddOrderNote(AddOrderNoteRequest request, int shopId);

        #endregion

        #region 卖家取消订单 1.1.7

        /// <summary>
        /// 卖家取消订单 1.1.7
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        CancelOrderResponse CancelOrder(CancelOrderRequest request, int shopId);

        #endregion

        #region 同意买家取消订单

        /// <summary>
        /// 买家取消订单 1.1.8
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        AcceptBuyerCancellationResponse AcceptBuyerCancellation(AcceptBuyerCancellationRequest request, int shopId);

        /// <summary>
        /// 拒绝买家取消订单 1.1.9
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        RejectBuyerCancellationResponse RejectBuyerCancellation(RejectBuyerCancellationRequest request, int shopId); 

        #endregion

        #region 获取包裹物流信息 1.1.11

        /// <summary>
        /// 获取包裹物流信息 1.1.11
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetForderInfoResponse GetForderInfo(GetForderInfoRequest request, int shopId); 

        #endregion

        #region 获取已出款并确认送达买家的订单列表 1.1.12

        /// <summary>
        /// 获取已出款并确认送达买家的订单列表 1.1.12
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        GetEscrowReleasedOrdersResponse GetEscrowReleasedOrders(GetEscrowReleasedOrdersRequest request, int shopId); 
        #endregion

        #region 拆单或取消拆单 1.1.13
        /// <summary>
        /// 拆单或取消拆单
        ///  1.1.13
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        SplitOrderResponse SplitOrder(SplitOrderRequest request, int shopId);

        /// <summary>
        /// 拆单或取消拆单
        /// 1.1.14
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UndoSplitOrderResponse UndoSplitOrder(UndoSplitOrderRequest request, int shopId);

        #endregion

        #region 4.1.1 Init

        /// <summary>
        /// 4.1.1 Init
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        InitResponse Init(InitRequest request, int shopId);

        /// <summary>
        /// 4.1.1 Init
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        InitResponse Init(InitRequest request, int shopId,string session);

        #endregion

        #region 4.1.2 可选择的物流渠道

        /// <summary>
        /// Reads the logistics channels that can be chosen for the order.
        /// </summary>
        GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId);
        /// <summary>
        /// Same as the shopId overload but with an explicit session.
        /// </summary>
        GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId, string session);
        #endregion

        #region 4.1.3 发货

        /// <summary>
        /// Reads the parameters needed before calling Init to ship.
        /// </summary>
        GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId);
        GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId, string session);
        #endregion

        #region 4.1.4 获取商品明细(ADD API)

        /// <summary>
        /// Per its region, this was added to read item detail.
        /// </summary>
        GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId);
        GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId, string session);

        #endregion

        #region 上传图片

        /// <summary>
        /// Uploads images through the Shopee SDK types, fully qualified here.
        /// </summary>
        ShopeeSDK.Response.UploadImgResponse UploadImg(ShopeeSDK.Request.UploadImgRequest request, int shopId);

        #endregion

        #region 店铺运营

        GetShopInfoResponse ShopInfo(GetShopInfoRequest request, int shopId);

        /// <summary>
        /// GetAddress and GetTimeSlot take request types from the ShopeeSDK root namespace, not
        /// ShopeeSDK.Request.
        /// </summary>
        GetAddressResponse GetAddress(ShopeeSDK.GetAddressRequest request, int shopId);

        GetTimeSlotResponse GetTimeSlot(ShopeeSDK.GetTimeSlotRequest request,int shopId);
        #endregion
    }
}
