/*
 * Forwards ShopeeSDK order, logistics, item and shop calls to IAPIXPOrderService and returns each
 * response as the service gives it. Every call takes a shopId. Six of them (GetOrderStatus,
 * GetOrdersDetails, Init, GetOrderLogistics, GetParameterForInit, GetItemDetail) also have an
 * overload that adds a session string after the shopId, which is passed through so the service
 * receives it together with the shop.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.XP;
using ShopeeSDK;
using ShopeeSDK.Request;
using ShopeeSDK.Response;
using Renrafen.ToolBox.Tool.SysAPI;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer.XP
{
    class APIXPOrder : IAPIXPOrder
    {
        /// <summary>
        /// Set once from the constructor and used by every method. There is no null check, so a
        /// null service fails at the first call.
        /// </summary>
        private IAPIXPOrderService _service = null;
        public APIXPOrder(IAPIXPOrderService service)
        {
            _service = service;
        }

        /// <summary>
        /// Some method names differ from the SDK types: GetOrders wraps GetOrderList, and
        /// GetOrderStatus wraps GetOrdersByStatus. The service uses the same names, so keep the two
        /// in step.
        /// </summary>
        public GetOrderListResponse GetOrders(GetOrderListRequest request, int shopId)
        {
            return _service.GetOrders(request, shopId);
        }

        public GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId)
        {
            return _service.GetOrderStatus(request, shopId);
        }

        /// <summary>
        /// Session overload: three arguments choose this form, and two choose the shopId-only form
        /// above. The session string is passed through unchecked, so a null or empty value reaches
        /// the service as given.
        /// </summary>
        public GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId,string session)
        {
            return _service.GetOrderStatus(request, shopId,session);
        }

        public GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId)
        {
            return _service.GetOrdersDetails(request, shopId);
        }

        public GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId, string session)
        {
            return _service.GetOrdersDetails(request, shopId,session);
        }

        public GetEscrowDetailsResponse GetEscrowDetail(GetEscrowDetailsRequest request, int shopId)
        {
            return _service.GetEscrowDetail(request, shopId);
        }

        public AddOrderNoteResponse AddOrderNote(AddOrderNoteRequest request, int shopId)
        {
            return _service.AddOrderNote(request, shopId);
        }

        /// <summary>
        /// Cancelling, and accepting or rejecting a buyer cancellation, change order state. This
        /// class adds no confirmation, so the outcome is only in the returned response.
        /// </summary>
        public CancelOrderResponse CancelOrder(CancelOrderRequest request, int shopId)
        {
            return _service.CancelOrder(request, shopId);
        }

        public AcceptBuyerCancellationResponse AcceptBuyerCancellation(AcceptBuyerCancellationRequest request, int shopId)
        {
            return _service.AcceptBuyerCancellation(request, shopId);
        }

        public RejectBuyerCancellationResponse RejectBuyerCancellation(RejectBuyerCancellationRequest request, int shopId)
        {
            return _service.RejectBuyerCancellation(request, shopId);
        }

        public GetForderInfoResponse GetForderInfo(GetForderInfoRequest request, int shopId)
        {
            return _service.GetForderInfo(request, shopId);
        }

        public GetEscrowReleasedOrdersResponse GetEscrowReleasedOrders(GetEscrowReleasedOrdersRequest request, int shopId)
        {
            return _service.GetEscrowReleasedOrders(request, shopId);
        }

        /// <summary>
        /// SplitOrder and UndoSplitOrder are separate calls with their own request types, and this
        /// class does not track which orders were split.
        /// </summary>
        public SplitOrderResponse SplitOrder(SplitOrderRequest request, int shopId)
        {
            return _service.SplitOrder(request,shopId);
        }

        public UndoSplitOrderResponse UndoSplitOrder(UndoSplitOrderRequest request, int shopId)
        {
            return _service.UndoSplitOrder(request, shopId);
        }

        /// <summary>
        /// This class does not enforce any order between Init and GetParameterForInit; both simply
        /// forward.
        /// </summary>
        public InitResponse Init(InitRequest request, int shopId)
        {
            return _service.Init(request, shopId);
        }

        public InitResponse Init(InitRequest request, int shopId, string session)
        {
            return _service.Init(request, shopId,session);
        }

        public GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId)
        {
            return _service.GetOrderLogistics(request, shopId);
        }

        public GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId, string session)
        {
            return _service.GetOrderLogistics(request, shopId,session);
        }

       public GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId)
       {
           return _service.GetParameterForInit(request, shopId);
       }

       public GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId, string session)
       {
            return _service.GetParameterForInit(request, shopId, session);
       }

       public GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId)
       {
           return _service.GetItemDetail(request, shopId);
       }

       /// <summary>
       /// The third parameter is named sessoin here, but it is forwarded in the same position as
       /// session in the other overloads.
       /// </summary>
       public GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId, string sessoin)
       {
          return _service.GetItemDetail(request, shopId,sessoin);
       }

       /// <summary>
       /// UploadImg, ShopInfo, GetAddress and GetTimeSlot have only a shopId form.
       /// </summary>
       public UploadImgResponse UploadImg(UploadImgRequest request, int shopId)
       {
           return _service.UploadImg(request, shopId);
       }

       public GetShopInfoResponse ShopInfo(GetShopInfoRequest request, int shopId)
       {
           return _service.ShopInfo(request, shopId);
       }

       public GetAddressResponse GetAddress(GetAddressRequest request, int shopId)
       {
           return _service.GetAddress(request, shopId);
       }

       public GetTimeSlotResponse GetTimeSlot(GetTimeSlotRequest request, int shopId)
       {
           return _service.GetTimeSlot(request, shopId);
       }
    }
}
