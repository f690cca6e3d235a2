/*
 * Implements the order, refund and product-search calls of the FLW order service interface against
 * the Pelrenix API. Each method is a pass-through: it asks DefaultPelrenixClientExtendFactory for
 * a client for the shop id and runs the request with ExecuteWithRetryTime, returning the typed
 * response. Nothing is cached between calls, so every call repeats the factory's shop load, live
 * authorization check, possible re-authorization and subscription refresh before the actual
 * request is sent.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.PELRENIX;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model.ToolServer.TaoBao;

using Pelrenix.Api;
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Pelrenix.Api.Domain;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX
{
    //FLW订单服务相关接口实现类
    class PELRENIXOrderService : IFLWOrderService, IServiceBase
    {

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        public OrderDeliveryAddResponse OrderDeliver(OrderDeliveryAddRequest request, int shopId)
        {
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            // GetPelrenixClient returns null for a non-positive id or a shop whose Sysid is not 34.
            // That makes this call throw NullReferenceException.
            return _pelrenix_client.ExecuteWithRetryTime<OrderDeliveryAddResponse>(request);
        }

        /// <summary>
        /// 订单修改物流(发货)
        /// </summary>
        /// <param name="request"></param>
        public OrderDeliveryUpdateResponse OrderDeliverUpdate(OrderDeliveryUpdateRequest request, int shopId)
        {
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            // The generic argument must be the response type the request declares through
            // IPelrenixRequest<T>, or the call does not compile.
            return _pelrenix_client.ExecuteWithRetryTime<OrderDeliveryUpdateResponse>(request);
        }

        /// <summary>
        /// 批量订单发货/发货异常反馈(10张单子每批）
        /// </summary>
        /// <param name="request"></param>
        public OrdersDeliveryAddBatchResponse OrdersDeliveryAddBatch(OrdersDeliveryAddBatchRequest request, int shopId)
        {
            // All orders in the batch share one client lookup and come back in one response.
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<OrdersDeliveryAddBatchResponse>(request);
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        public OrdersDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            // The request is OrderDetailGetRequest while the response is OrdersDetailGetResponse;
            // the request's declared type fixes this pairing.
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<OrdersDetailGetResponse>(request);
        }


        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            // The request is sent exactly as the caller built it; this method sets no fields on
            // it.
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<OrdersGetResponse>(request);
        }

        /// <summary>
        /// 获取退货退款列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public OrderRefundGetListResponse OrderRefundGetList(OrderRefundGetListRequest request, int shopId)
        {
            // Both refund lookups use the shop id only to pick the client; which refunds are
            // returned depends entirely on the request.
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<OrderRefundGetListResponse>(request);
        }

        /// <summary>
        /// 获取退货退款详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public OrderRefundGetResponse OrderRefundGet(OrderRefundGetRequest request, int shopId)
        {
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<OrderRefundGetResponse>(request);
        }

        /// <summary>
        /// 商家是否同意退货退款
        /// </summary>
        /// <param name="request"></param>
        public OrderRefundSellerConFirmResponse OrderRefundSellerConFirm(OrderRefundSellerConFirmRequest request, int shopId)
        {
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<OrderRefundSellerConFirmResponse>(request);
        }

        /// <summary>
        /// 商品检索
        /// </summary>
        /// <param name="request"></param>
        public ProductSearchListResponse ProductSearchListGet(ProductSearchListRequest request, int shopId)
        {
            // Product search goes through the same shop-bound client, so it too needs a shop whose
            // Sysid is 34.
            var _pelrenix_client = DefaultPelrenixClientExtendFactory.GetPelrenixClient(shopId);
            return _pelrenix_client.ExecuteWithRetryTime<ProductSearchListResponse>(request);
        }


    }
}
