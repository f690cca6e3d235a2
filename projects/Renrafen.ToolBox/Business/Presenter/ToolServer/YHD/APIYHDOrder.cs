using Yhd.Api.Response;
using Yhd.Api.Request;
using Renrafen.ToolBox.Business.IService.ToolServer.YHD;
using YhdSdk.request.logistics;
using YhdSdk.response.logistics;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.YHD
{
    /// <summary>
    /// 一号店订单接口实现
    /// </summary>
    class APIYHDOrder : Tool.SysAPI.IAPIYHDOrder
    {
        /// <summary>
        /// Held from construction; every method forwards to it with the shop id.
        /// </summary>
        IAPIYHDOrderService _service = null;

        public APIYHDOrder(IAPIYHDOrderService service)
        {
            _service = service;
        }

        /// <summary>
        /// 1.5.35获取订单列表(大件商品只返回外层数据)
        /// </summary>
        /// <param name="request">获取订单列表请求</param>
        /// <param name="shopId">商戶ID:shopID</param>
        /// <returns>获取订单列表响应</returns>
        public OrdersGetResponse GetOrders(OrdersGetRequest request, int shopId)
        {
            return _service.GetOrders(request, shopId);
        }

        /// <summary>
        /// 1.5.43订单明细获取
        /// </summary>
        /// <param name="request">订单明细获取请求</param>
        /// <param name="shopId"></param>
        /// <returns>订单明细获取响应</returns>
        public OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId)
        {
            return _service.GetOrderDetail(request, shopId);
        }
        /// <summary>
        /// 1.1.2 发货(虚拟发货－5万次调用 )
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsDummySendResponse DummySend(LogisticsDummySendRequest request, int shopId)
        {
            // Call quota noted in the summary applies per call; this wrapper does no counting or
            // throttling.
            return _service.DummySend(request, shopId);
        }
        /// <summary>
        /// 1.1.3 发货(手工发单－5万次调用 )
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOfflineSendResponse OfflineSend(LogisticsOfflineSendRequest request, int shopId)
        {
            // Same quota note as DummySend; no retry is done here, so a failed send is not
            // repeated.
            return _service.OfflineSend(request, shopId);
        }
        /// <summary>
        /// 1.5.11 订单发货信息写入
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOrderShipmentsUpdateResponse OrderSend(LogisticsOrderShipmentsUpdateRequest request, int shopId)
        {
            // Writes shipment info; any retry must be decided by the caller.
            return _service.OrderSend(request, shopId);
        }
        /// <summary>
        /// 1.2.36 查询商家可购买商品明细
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SbyUserGetResponse SbyUserGet(SbyUserGetRequest request, int shopId)
        {
            return _service.SbyUserGet(request, shopId);
        }
        /// <summary>
        /// 1.2.37 查询商家可购买商品明细
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SbyUserAppGetResponse SbyUserAppGet(SbyUserAppGetRequest request, int shopId)
        {
            // Summary repeats 1.2.36's text; this calls the separate SbyUserAppGet service method.
            return _service.SbyUserAppGet(request, shopId);
        }
        /// <summary>
        /// 1.2.89 批量查询订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrdersDetailGetResponse OrdersDetailGet(OrdersDetailGetRequest request, int shopId)
        {
            // Batch query forwarded as one request; size limits are left to the service.
            return _service.OrdersDetailGet(request, shopId);
        }
        /// <summary>
        /// 1.2.49 查询商家商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GeneralProductsSearchResponse GeneralProductsSearch(GeneralProductsSearchRequest request, int shopId)
        {
            return _service.GeneralProductsSearch(request, shopId);
        }
        /// <summary>
        /// 1.2.81 订单商家备注更新
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderMerchantRemarkUpdateResponse OrderMerchantRemarkUpdate(OrderMerchantRemarkUpdateRequest request, int shopId)
        {
            return _service.OrderMerchantRemarkUpdate(request, shopId);
        }
        /// <summary>
        /// 1.2.53 查询子商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SerialChildproductsGetResponse SerialChildproductsGet(SerialChildproductsGetRequest request, int shopId)
        {
            return _service.SerialChildproductsGet(request, shopId);
        }

        /// <summary>
        /// Trace query forwarded unchanged; no local checks or caching.
        /// </summary>
        public LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId)
        {
            return _service.LogisticsTraceSearch(request, shopId);
        }
    }
}
