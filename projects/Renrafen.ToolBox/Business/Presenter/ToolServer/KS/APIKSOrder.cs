/*
 * Each of the 22 public methods hands its request and shop id, as received, to the same-named
 * method on the injected service and returns that service's response object as is. Every method
 * reads only the one stored reference, so the methods can be called in any order and the class
 * adds no state between calls. Validation, transport and error handling all rest with the service,
 * whose exceptions propagate unchanged.
 */
using KSSDK.Request;
using KSSDK.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.KS;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.KS
{
    class APIKSOrder : IAPIKSOrder
    {
        /// <summary>
        /// This is the only field, and every method dereferences it, so it must be non-null before
        /// any call.
        /// </summary>
        private IAPIKSOrderServer _IAPIKSOrderServer;

        /// <summary>
        /// Stores the argument without a null check; a null here surfaces as a
        /// NullReferenceException from whichever method is called first.
        /// </summary>
        public APIKSOrder(IAPIKSOrderServer IAPIKSOrderServer)
        {
            this._IAPIKSOrderServer = IAPIKSOrderServer;
        }
        /// <summary>
        /// The shop id is not range-checked here: zero or a negative value reaches the service
        /// exactly as passed.
        /// </summary>
        public OpenSellerOrderCloseResponse OpenSellerOrderClose(OpenSellerOrderCloseRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderClose(request, shopid);
        }
        public OpenSellerOrderCpsDetailResponse OpenSellerOrderCpsDetail(OpenSellerOrderCpsDetailRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderCpsDetail(request, shopid);
        }
        public OpenSellerOrderCpsListResponse OpenSellerOrderCpsList(OpenSellerOrderCpsListRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderCpsList(request, shopid);
        }
        public OpenSellerOrderDetailResponse OpenSellerOrderDetail(OpenSellerOrderDetailRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderDetail(request, shopid);
        }
        public OpenSellerOrderGoodsDeliverResponse OpenSellerOrderGoodsDeliver(OpenSellerOrderGoodsDeliverRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderGoodsDeliver(request, shopid);
        }
        public OpenSellerOrderLogisticsUpdateResponse OpenSellerOrderLogisticsUpdate(OpenSellerOrderLogisticsUpdateRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderLogisticsUpdate(request, shopid);
        }
        /// <summary>
        /// This class keeps nothing between calls, so anything a caller needs from one response for
        /// a later request must be copied across by the caller.
        /// </summary>
        public OpenSellerOrderPcursorListResponse OpenSellerOrderPcursorList(OpenSellerOrderPcursorListRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderPcursorList(request, shopid);
        }
        public OpenSellerOrderRefundDetailResponse OpenSellerOrderRefundDetail(OpenSellerOrderRefundDetailRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderRefundDetail(request, shopid);
        }
        public OpenSellerOrderSkuUpdateResponse OpenSellerOrderSkuUpdate(OpenSellerOrderSkuUpdateRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSellerOrderSkuUpdate(request, shopid);
        }
        public OpenServiceMarketBuyerServiceInfoResponse OpenServiceMarketBuyerServiceInfo(
            OpenServiceMarketBuyerServiceInfoRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenServiceMarketBuyerServiceInfo(request, shopid);
        }
        /// <summary>
        /// Returns the service's result even if it is null; this method does not substitute an
        /// empty response.
        /// </summary>
        public OpenServiceMarketOrderDetailResponse OpenServiceMarketOrderDetail(OpenServiceMarketOrderDetailRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenServiceMarketOrderDetail(request, shopid);
        }
        public OpenServiceMarketOrderListResponse OpenServiceMarketOrderList(OpenServiceMarketOrderListRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenServiceMarketOrderList(request, shopid);
        }
        /// <summary>
        /// The four security-log methods follow the same pass-through shape; their request contents
        /// are not inspected here, so whatever the caller fills in is sent as is.
        /// </summary>
        public OpenSecurityLogLoginResponse OpenSecurityLogLogin(OpenSecurityLogLoginRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSecurityLogLogin(request, shopid);
        }
        public OpenSecurityLogOpenResponse OpenSecurityLogOpen(OpenSecurityLogOpenRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSecurityLogOpen(request, shopid);
        }
        public OpenSecurityLogOrderResponse OpenSecurityLogOrder(OpenSecurityLogOrderRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSecurityLogOrder(request, shopid);
        }
        public OpenSecurityLogSqlResponse OpenSecurityLogSql(OpenSecurityLogSqlRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenSecurityLogSql(request, shopid);
        }
        /// <summary>
        /// These OpenOrder methods go to the same service field as the seller-order methods above;
        /// there is no second service for them.
        /// </summary>
        public OpenOrderCursorListResponse OpenOrderCursorList(OpenOrderCursorListRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenOrderCursorList(request, shopid);
        }
        public OpenOrderDetailResponse OpenOrderDetail(OpenOrderDetailRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenOrderDetail(request, shopid);
        }
        /// <summary>
        /// From here to the end, the batch methods hand the whole request to the service in one
        /// call; this class neither splits nor merges batches and imposes no batch size limit.
        /// </summary>
        public OpenOrderDecryptBatchResponse OpenOrderDecryptBatch(OpenOrderDecryptBatchRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenOrderDecryptBatch(request, shopid);
        }
        public OpenOrderEncryptBatchResponse OpenOrderEncryptBatch(OpenOrderEncryptBatchRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenOrderEncryptBatch(request, shopid);
        }
        public OpenOrderDesensitiseBatchResponse OpenOrderDesensitiseBatch(OpenOrderDesensitiseBatchRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenOrderDesensitiseBatch(request, shopid);
        }
        public OpenOrderSearchIndexBatchResponse OpenOrderSearchIndexBatch(OpenOrderSearchIndexBatchRequest request, int shopid)
        {
            return this._IAPIKSOrderServer.OpenOrderSearchIndexBatch(request, shopid);
        }
    }
}
