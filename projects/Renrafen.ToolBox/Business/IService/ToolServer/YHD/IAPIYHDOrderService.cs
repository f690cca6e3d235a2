/*
 * Declares order and logistics calls on Yhd.Api types, plus one trace search from YhdSdk. Each
 * method takes a request object and an int shopId and returns the paired response.
 */
using Yhd.Api.Request;
using Yhd.Api.Response;
using YhdSdk.request.logistics;

namespace Renrafen.ToolBox.Business.IService.ToolServer.YHD
{
    internal interface IAPIYHDOrderService : Common.IServiceBase
    {
        #region 查询可分配订单

        /// <summary>
        /// 查询可分配订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrdersGetResponse GetOrders(OrdersGetRequest request, int shopId);

        #endregion

        #region 查询订单详情

        /// <summary>
        /// 查询订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId);

        #endregion

        #region 执行虚拟发货

        /// <summary>
        /// 执行虚拟发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        LogisticsDummySendResponse DummySend(LogisticsDummySendRequest request, int shopId);

        #endregion

        #region 订单批量离线发货

        /// <summary>
        /// 订单批量离线发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        LogisticsOfflineSendResponse OfflineSend(LogisticsOfflineSendRequest request, int shopId);

        #endregion

        #region 订单发货

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        LogisticsOrderShipmentsUpdateResponse OrderSend(LogisticsOrderShipmentsUpdateRequest request, int shopId);

        /// <summary>
        /// SbyUserGet and SbyUserAppGet each take their own request type and sit in the shipping
        /// region with the calls after them.
        /// </summary>
        SbyUserGetResponse SbyUserGet(SbyUserGetRequest request, int shopId);
        SbyUserAppGetResponse SbyUserAppGet(SbyUserAppGetRequest request, int shopId);
        /// <summary>
        /// OrdersDetailGet is separate from GetOrderDetail above. The two have different method
        /// names and different request and response types, so they cannot be swapped.
        /// </summary>
        OrdersDetailGetResponse OrdersDetailGet(OrdersDetailGetRequest request, int shopId);
        GeneralProductsSearchResponse GeneralProductsSearch(GeneralProductsSearchRequest request, int shopId);
        /// <summary>
        /// OrderMerchantRemarkUpdate is the only remark update in this contract.
        /// </summary>
        OrderMerchantRemarkUpdateResponse OrderMerchantRemarkUpdate(OrderMerchantRemarkUpdateRequest request, int shopId);
        /// <summary>
        /// SerialChildproductsGet and GeneralProductsSearch are the product lookups here.
        /// </summary>
        SerialChildproductsGetResponse SerialChildproductsGet(SerialChildproductsGetRequest request, int shopId);

        #endregion

        /// <summary>
        /// Both types are named in full, which fixes them to the YhdSdk logistics namespaces. The
        /// YhdSdk response namespace is not imported here, so the response needs its full name.
        /// </summary>
        YhdSdk.response.logistics.LogisticsTraceSearchResponse LogisticsTraceSearch(YhdSdk.request.logistics.LogisticsTraceSearchRequest request, int shopId);

    }
}
