/*
 * Exposes order, after-sale and goods calls for a shop. On every call it asks
 * DefaultJPClientExtendFactory for that shop's client and runs the request through
 * ExecuteWithRetryTime. No state is kept between calls. Unlike the JG service, the response is
 * returned as is, with no token-refresh retry.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer.JP {
    using Renrafen.ToolBox.Business.IService.ToolServer.JP;
    using Renrafen.ToolBox.Common;
    using CaldeRel.Request;
    using CaldeRel.Response;
    internal class JPOrderService : IJPOrderService, IServiceBase {
        /// <summary>
        /// A new client is fetched per call from the shop id; the request object is passed on
        /// unchanged, and the response type follows the request type.
        /// </summary>
        public CaldeRel.Response.OrderDeliverResponse OrderDeliver(CaldeRel.Request.OrderDeliverRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        public CaldeRel.Response.OrderListGetResponse OrderListGet(CaldeRel.Request.OrderListGetRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        public CaldeRel.Response.OrderDetailGetResponse OrderDetailGet(CaldeRel.Request.OrderDetailGetRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// The after-sale detail and list calls follow the same path as the order calls above.
        /// </summary>
        public CaldeRel.Response.AfterSaleDetailGetResponse AfterSaleDetailGet(CaldeRel.Request.AfterSaleDetailGetRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        public CaldeRel.Response.AfterSaleListGetResponse AfterSaleListGet(CaldeRel.Request.AfterSaleListGetRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        public CaldeRel.Response.GoodsAndSkuInfoResponse GoodsAndSkuInfo(CaldeRel.Request.GoodsAndSkuInfoRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// Inventory read and update go through the same client path, so all of a shop's calls use
        /// whatever client the factory returns for that id.
        /// </summary>
        public CaldeRel.Response.GoodsInventoryResponse GoodsInventory(CaldeRel.Request.GoodsInventoryRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        public CaldeRel.Response.GoodsInventoryUpdateResponse GoodsInventoryUpdate(CaldeRel.Request.GoodsInventoryUpdateRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        public CaldeRel.Response.GoodsListGetResponse GoodsListGet(CaldeRel.Request.GoodsListGetRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
        /// <summary>
        /// As in the other methods, the client's result is handed back with no check made on it
        /// here.
        /// </summary>
        public CaldeRel.Response.UnidGetResponse UnidGet(CaldeRel.Request.UnidGetRequest request, int shopId) {
            DefaultJPClientExtend jpclient = DefaultJPClientExtendFactory.GetJPClient(shopId);
            return jpclient.ExecuteWithRetryTime(request);
        }
    }
}
