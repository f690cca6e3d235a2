/*
 * Relays each order call to the service given at construction. Every public method passes its
 * request object and shop id straight to the same-named method on that service and returns
 * whatever comes back, adding no checks, caching, retries or conversion. The class holds no state
 * beyond that one reference, so calls need no ordering, and any exception thrown by the service
 * reaches the caller unchanged.
 */
using ELVIVEL.Request;
using ELVIVEL.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.GALLATOR;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.GALLATOR
{
    class APIMTTHHOrder : IAPIMTTHHOrder
    {
        /// <summary>
        /// Set once by the constructor and read by every method; nothing else in the class assigns
        /// it.
        /// </summary>
        private IAPIMTTHHOrderServer _IAPIMTTHHOrderServer;

        /// <summary>
        /// Stores the argument as given, so passing null fails only later, as a
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public APIMTTHHOrder(IAPIMTTHHOrderServer IAPIMTTHHOrderServer)
        {
            this._IAPIMTTHHOrderServer = IAPIMTTHHOrderServer;
        }

        public OrderBatchGetRefundInfoResponse OrderBatchGetRefundInfo(OrderBatchGetRefundInfoRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderBatchGetRefundInfo(request, shopid);
        }

        public OrderBatchGetStatusResponse OrderBatchGetStatus(OrderBatchGetStatusRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderBatchGetStatus(request, shopid);
        }

        public OrderDetailResponse OrderDetail(OrderDetailRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderDetail(request, shopid);
        }

        public OrderGetRefundInfoResponse OrderGetRefundInfo(OrderGetRefundInfoRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderGetRefundInfo(request, shopid);
        }

        public OrderListResponse OrderList(OrderListRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderList(request, shopid);
        }

        public OrderPerformResponse OrderPerform(OrderPerformRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderPerform(request, shopid);
        }

        public OrderBatchDecryptResponse OrderBatchDecrypt(OrderBatchDecryptRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderBatchDecrypt(request, shopid);
        }

        public OrderBatchEncryptResponse OrderBatchEncrypt(OrderBatchEncryptRequest request, int shopid)
        {
            return this._IAPIMTTHHOrderServer.OrderBatchEncrypt(request, shopid);
        }
    }
}
