/*
 * Sends YHD order, logistics, user and product requests to the remote API on behalf of one shop.
 * Every method follows the same path. It asks DefaultYHDClientExtendFactory for a client keyed by
 * shopId, passes the caller's request to ExecuteWithRetryTime, and returns the typed response
 * untouched. No state is kept between calls, so each call looks up its own client. Unlike the YouZ
 * services in this program, no method here inspects the response for token errors or null.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.YHD;
using Renrafen.ToolBox.Common;
using Yhd.Api.Request;
using Yhd.Api.Response;
using YhdSdk.request.logistics;
using YhdSdk.response.logistics;

namespace Renrafen.ToolBox.Business.Service.ToolServer.YHD
{
    /// <summary>
    /// 一号店订单API服务
    /// </summary>
    internal class APIYHDOrderService : IAPIYHDOrderService, IServiceBase
    {
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrdersGetResponse GetOrders(OrdersGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);

            // The response is returned straight to the caller whatever it holds, so any check of
            // success or error codes has to happen there.
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        ///  获取订单详情列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);

            // This takes the same path as GetOrders: a client lookup by shopId on every call, then
            // the request passed through unchanged.
            OrderDetailGetResponse response = client.ExecuteWithRetryTime(request);

            // There is no null or error check here, so a failed call reaches the caller in
            // whatever form the client produces.
            return response;
        }

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsDummySendResponse DummySend(LogisticsDummySendRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // DummySend, OfflineSend and OrderSend all go through this same factory-then-execute
            // path and differ only in the request and response types they carry.
            LogisticsDummySendResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOfflineSendResponse OfflineSend(LogisticsOfflineSendRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // The offline-send request is sent exactly as the caller built it; this method adds no
            // data of its own.
            LogisticsOfflineSendResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOrderShipmentsUpdateResponse OrderSend(LogisticsOrderShipmentsUpdateRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // Each call sends the shipment update again, because nothing here records that an
            // earlier update for the order already went out.
            LogisticsOrderShipmentsUpdateResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SbyUserGetResponse SbyUserGet(SbyUserGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // The user lookup also uses the shop's client, so the result depends on which client
            // the factory returns for that shopId.
            SbyUserGetResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 获取用户应用信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SbyUserAppGetResponse SbyUserAppGet(SbyUserAppGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // Nothing here validates shopId before the factory lookup, so an invalid id is left to
            // the factory and the client to handle.
            SbyUserAppGetResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 获取单个订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrdersDetailGetResponse OrdersDetailGet(OrdersDetailGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // This single-order detail call uses the OrdersDetailGet request type, unlike
            // GetOrderDetail above, but both take the same factory path.
            OrdersDetailGetResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 商品查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public GeneralProductsSearchResponse GeneralProductsSearch(GeneralProductsSearchRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // The search runs once per call, so any paging is driven by fields of the caller's
            // request rather than by a loop here.
            GeneralProductsSearchResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderMerchantRemarkUpdateResponse OrderMerchantRemarkUpdate(OrderMerchantRemarkUpdateRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // The remark update is a write that runs once per call, and the order is not read back
            // afterwards.
            OrderMerchantRemarkUpdateResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 获取系列子商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SerialChildproductsGetResponse SerialChildproductsGet(SerialChildproductsGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // Child products of a series are fetched with the same shop client as the order calls.
            SerialChildproductsGetResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }

        /// <summary>
        /// 获取快递单轨迹信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYHDClientExtend client = DefaultYHDClientExtendFactory.GetYHDClient(shopId);
            // The trace lookup, like the rest, returns the response without inspecting it.
            LogisticsTraceSearchResponse response = client.ExecuteWithRetryTime(request);

            return response;
        }
    }
}
