/*
 * Runs order, logistics, item, shop and address requests for a given shop by resolving a client on
 * each call and executing the request through it. Every method asks DefaultXPClientExtendFactory
 * for a client keyed by shopId. The factory looks the shop up and takes its stored session, or
 * takes the caller's session in the overloads that accept one. The response from
 * ExecuteWithRetryTime is returned unchanged. Nothing is cached here, so every call repeats the
 * shop lookup and builds a new client.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService.ToolServer.XP;
using ShopeeSDK.Response;
using ShopeeSDK.Request;

namespace Renrafen.ToolBox.Business.Service.ToolServer.XP
{
    internal class APIXPOrderService : IAPIXPOrderService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region IAPIXPOrderService

        /// <summary>
        /// The factory returns null for a shopId of 0 or less, or for a shop that is missing or
        /// fails its Sysid check. In that case the ExecuteWithRetryTime call throws
        /// NullReferenceException instead of returning a response.
        /// </summary>
        public GetOrderListResponse GetOrders(GetOrderListRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// The factory derives the session from the shop's Appkey, so this works only for shops
        /// that have one stored. An empty Appkey yields a client built with a null session.
        /// </summary>
        public GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// The caller's session replaces the shop's Appkey. The shop is still loaded and must pass
        /// the same Sysid check, or no client is built.
        /// </summary>
        public GetOrderDetailsResponse GetOrdersDetails(GetOrderDetailsRequest request, int shopId, string session)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId,session);

            return client.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// Same pattern as the order list call, with the shop's stored session chosen by the
        /// factory.
        /// </summary>
        public GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// Lets a caller query status with a session it already holds, for example one obtained
        /// before the shop record was updated.
        /// </summary>
        public GetOrdersByStatusResponse GetOrderStatus(GetOrdersByStatusRequest request, int shopId, string session)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId,session);

            return client.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// Single escrow lookup for the shop, with no session override available.
        /// </summary>
        public GetEscrowDetailsResponse GetEscrowDetail(GetEscrowDetailsRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        

        /// <summary>
        /// Write operations such as adding a note go through the same retry-wrapped execute path as
        /// the read calls.
        /// </summary>
        public AddOrderNoteResponse AddOrderNote(AddOrderNoteRequest request , int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// Cancellation, and the buyer-cancellation accept and reject calls below, differ only in
        /// request and response types.
        /// </summary>
        public CancelOrderResponse CancelOrder(CancelOrderRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        public AcceptBuyerCancellationResponse AcceptBuyerCancellation(AcceptBuyerCancellationRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        public RejectBuyerCancellationResponse RejectBuyerCancellation(RejectBuyerCancellationRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        public GetForderInfoResponse GetForderInfo(GetForderInfoRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        public GetEscrowReleasedOrdersResponse GetEscrowReleasedOrders(GetEscrowReleasedOrdersRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// Split and undo-split use the shop's stored session. There is no overload that takes an
        /// explicit session.
        /// </summary>
        public SplitOrderResponse SplitOrder(SplitOrderRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        public UndoSplitOrderResponse UndoSplitOrder(UndoSplitOrderRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        public InitResponse Init(InitRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// Init with an explicit session, mirroring the GetOrderDetails and GetOrderStatus overload
        /// pairs.
        /// </summary>
        public InitResponse Init(InitRequest request, int shopId,string session)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId,session);

            return client.ExecuteWithRetryTime(request);
        }

        public GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// Logistics lookup with a caller-supplied session instead of the stored Appkey.
        /// </summary>
        public GetOrderLogisticsResponse GetOrderLogistics(GetOrderLogisticsRequest request, int shopId, string session)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId,session);

            return client.ExecuteWithRetryTime(request);
        }
        public GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        public GetParameterForInitResponse GetParameterForInit(GetParameterForInitRequest request, int shopId,string session)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId,session);

            return client.ExecuteWithRetryTime(request);
        }
        public GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
        public GetItemDetailResponse GetItemDetail(GetItemDetailRequest request, int shopId,string session)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId,session);

            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// Image uploads also get a fresh client per call, so repeated uploads each repeat the shop
        /// lookup.
        /// </summary>
        public UploadImgResponse UploadImg(UploadImgRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// Returns the shop information response as received and does not write anything back to
        /// the stored shop.
        /// </summary>
        public GetShopInfoResponse ShopInfo(GetShopInfoRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        #endregion

        /// <summary>
        /// The request type is qualified by the root SDK namespace rather than its Request
        /// namespace, which the using directives import.
        /// </summary>
        public GetAddressResponse GetAddress(ShopeeSDK.GetAddressRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// Built the same way as GetAddress: a fresh client from the shop's stored session.
        /// </summary>
        public GetTimeSlotResponse GetTimeSlot(ShopeeSDK.GetTimeSlotRequest request, int shopId)
        {
            DefaultXPClientExtend client = DefaultXPClientExtendFactory.GetXPClient(shopId);

            return client.ExecuteWithRetryTime(request);
        }
    }
}
