/*
 * Service contract for Alibaba order calls, with types from both the Ixvonex.Api and DalreTro
 * namespaces. Each method takes an SDK request and the shop id and returns that call's response.
 * It spans new and old order list and detail queries, batch rating, send-goods addresses,
 * logistics trace, company and order lookups, offline and dummy sending, seller-view queries,
 * receiver decryption, and sold order id listing and merging.
 */
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using DalreTro.Request;
using DalreTro.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex
{
    /// <summary>
    /// 阿里巴巴订单服务接口
    /// </summary>
    interface IAPIIxvonexOrderService : IServiceBase
    {
        /// <summary>
        /// The New and Old variants take different request and response types, so callers must pick
        /// the pair that matches the data they hold.
        /// </summary>
        TradeOrderDetailGetResponse GetTradeOrderDetailNew(TradeOrderDetailGetRequest request, int shopId);
        TradeOrderListGetResponse GetTradeOrderListNew(TradeOrderListGetRequest request, int shopId);
        OldTradeOrderListGetResponse GetTradeOrderListOld(OldTradeOrderListGetRequest request, int shopId);
        TradeOrderBatchRateResponse TradeOrderBatchRate(TradeOrderBatchRateRequest request, int shopId);
        TradeFreightSendGoodsAddressListGetResponse GetTradeFreightSendGoodsAddressList(
            TradeFreightSendGoodsAddressListGetRequest request, int shopId);
        LogisticsTraceGetResponse GetLogisticsTrace(LogisticsTraceGetRequest request, int shopId);
        /// <summary>
        /// SendLogisticsOffline and SendLogisticsVirtual are separate calls for offline and dummy
        /// shipping.
        /// </summary>
        LogisticsOfflineSendResponse SendLogisticsOffline(LogisticsOfflineSendRequest request, int shopId);
        LogisticsCompaniesGetResponse GetLogisticsCompanies(LogisticsCompaniesGetRequest request, int shopId);
        LogisticsDummySendResponse SendLogisticsVirtual(LogisticsDummySendRequest request, int shopId);
        LogisticsOrdersGetResponse GetLogisticsOrders(LogisticsOrdersGetRequest request, int shopId);
        OldTradeOrderDetailGetResponse GetOldTradeDetailOrder(
            OldTradeOrderDetailGetRequest request, int shopId);
        GetSellerOrderListResponse GetSellerOrderList(GetSellerOrderListRequest request, int shopId);
        /// <summary>
        /// The ixvonex-prefixed methods below use their own request types, distinct from the
        /// earlier calls with similar purposes.
        /// </summary>
        ixvonexTradeGetSellerViewResponse ixvonexTradeGetSellerView(
            ixvonexTradeGetSellerViewRequest request, int shopId);
        /// <summary>
        /// Offline and dummy delivery appear again here as OpDelivery variants with their own
        /// request types.
        /// </summary>
        ixvonexLogisticsOpDeliverySendOrderOfflineResponse ixvonexLogisticsOpDeliverySendOrderOffline(
            ixvonexLogisticsOpDeliverySendOrderOfflineRequest request, int shopId);
        ixvonexLogisticsOpDeliverySendOrderDummyResponse ixvonexLogisticsOpDeliverySendOrderDummy(
            ixvonexLogisticsOpDeliverySendOrderDummyRequest request, int shopId);
        ixvonexLogisticsMySendGoodsAddressListGetResponse ixvonexLogisticsMySendGoodsAddressListGet(
            ixvonexLogisticsMySendGoodsAddressListGetRequest request, int shopId);
        ixvonexTradeEcGetOrderSellerViewResponse ixvonexTradeEcGetOrderSellerView(
            ixvonexTradeEcGetOrderSellerViewRequest request, int shopId);
        ixvonexTradeEcGetOrderListSellerViewResponse ixvonexTradeEcGetOrderListSellerView(
            ixvonexTradeEcGetOrderListSellerViewRequest request, int shopId);
        ixvonexTradeEcGetLogisticsInfosSellerViewResponse ixvonexTradeEcGetLogisticsInfosSellerView(
            ixvonexTradeEcGetLogisticsInfosSellerViewRequest request, int shopId);
        /// <summary>
        /// Decrypts receiver data for an order through the SDK.
        /// </summary>
        ixvonexTradeLogisticsRecevierDecryptResponse ixvonexTradeLogisticsRecevierDecrypt(
            ixvonexTradeLogisticsRecevierDecryptRequest request, int shopId);
        ixvonexTradeSoldOrderIdGetListResponse ixvonexTradeSoldOrderIdGetList(
            ixvonexTradeSoldOrderIdGetListRequest request, int shopId);
        /// <summary>
        /// Shares its name and signature with a method in IAPIAliC2MOrderService.
        /// </summary>
        ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(
            ixvonexTradeSoldOrderIdMergeRequest request, int shopId);
    }
}
