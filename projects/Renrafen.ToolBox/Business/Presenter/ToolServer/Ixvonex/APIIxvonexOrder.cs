/*
 * Exposes order, logistics and trade calls for one platform by delegating each one to a single
 * injected order service. The only state is that service reference, set once in the constructor,
 * so calls need no set-up order and carry no data between them. Every member passes its request
 * object and shopId to the service method of the same name and returns the service's response
 * unchanged, with no null checks, retries or mapping. Two families of request and response types
 * are used: the Ixvonex.Api ones imported above, and the DalreTro ones written with full names.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Ixvonex
{
    /// <summary>
    /// 阿里巴巴订单API接口
    /// </summary>
    class APIIxvonexOrder : IAPIIxvonexOrder
    {
       /// <summary>
       /// Every forwarding member reads this reference; if the constructor receives null, every
       /// call fails when it dereferences it.
       /// </summary>
       private IAPIIxvonexOrderService _aPIIxvonexOrderService=null;

        /// <summary>
        /// The service is the only dependency; each call forwards to it without adding validation
        /// or conversion.
        /// </summary>
        public APIIxvonexOrder(IAPIIxvonexOrderService aPIIxvonexOrderService)
        {
            _aPIIxvonexOrderService = aPIIxvonexOrderService;
        }

       #region IAPIIxvonexOrder 成员

       /// <summary>
       /// Each member below follows the same pattern: request and shopId go to the same-named
       /// service method, and its response comes back as is.
       /// </summary>
       public TradeOrderDetailGetResponse GetTradeOrderDetailNew(TradeOrderDetailGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetTradeOrderDetailNew(request,shopId);
       }

       /// <summary>
       /// The New and Old order-list calls are separate members with different request types;
       /// callers choose one by the type they build, and no switching happens here.
       /// </summary>
       public TradeOrderListGetResponse GetTradeOrderListNew(TradeOrderListGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetTradeOrderListNew(request, shopId);
       }

       public OldTradeOrderListGetResponse GetTradeOrderListOld(OldTradeOrderListGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetTradeOrderListOld(request, shopId);
       }

       /// <summary>
       /// The member name order differs from the list calls, but it still maps one to one onto the
       /// same-named service method.
       /// </summary>
       public OldTradeOrderDetailGetResponse GetOldTradeDetailOrder(OldTradeOrderDetailGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetOldTradeDetailOrder(request,shopId);
       }

       /// <summary>
       /// Any exception or null from the service reaches the caller directly, because nothing here
       /// catches or substitutes a result.
       /// </summary>
       public TradeOrderBatchRateResponse TradeOrderBatchRate(TradeOrderBatchRateRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.TradeOrderBatchRate(request,shopId);
       }

       public TradeFreightSendGoodsAddressListGetResponse GetTradeFreightSendGoodsAddressList(TradeFreightSendGoodsAddressListGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetTradeFreightSendGoodsAddressList(request,shopId);
       }

       public LogisticsTraceGetResponse GetLogisticsTrace(LogisticsTraceGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetLogisticsTrace(request,shopId);
       }

       /// <summary>
       /// The offline and dummy send calls, here and below, are independent forwarders; this class
       /// shares no state or sequence between them.
       /// </summary>
       public LogisticsOfflineSendResponse SendLogisticsOffline(LogisticsOfflineSendRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.SendLogisticsOffline(request,shopId);
       }

       public LogisticsCompaniesGetResponse GetLogisticsCompanies(LogisticsCompaniesGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetLogisticsCompanies(request,shopId);
       }

       public LogisticsDummySendResponse SendLogisticsVirtual(LogisticsDummySendRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.SendLogisticsVirtual(request,shopId);
       }

       /// <summary>
       /// shopId passes through untouched on every call; this class never reads or checks it.
       /// </summary>
       public LogisticsOrdersGetResponse GetLogisticsOrders(LogisticsOrdersGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetLogisticsOrders(request,shopId);
       }

       /// <summary>
       /// Last member using the Ixvonex.Api types; the DalreTro forwarders follow.
       /// </summary>
       public GetSellerOrderListResponse GetSellerOrderList(GetSellerOrderListRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.GetSellerOrderList(request,shopId);
       }

       /// <summary>
       /// The members from here on use the DalreTro request and response types rather than the
       /// Ixvonex.Api ones imported at the top. Their names are kept exactly as they appear in the
       /// service interface.
       /// </summary>
       public DalreTro.Response.ixvonexTradeGetSellerViewResponse ixvonexTradeGetSellerView(DalreTro.Request.ixvonexTradeGetSellerViewRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeGetSellerView(request,shopId);
       }

       /// <summary>
       /// The offline and dummy delivery variants below take different DalreTro request types, so
       /// the compiler enforces which one a caller invokes.
       /// </summary>
       public DalreTro.Response.ixvonexLogisticsOpDeliverySendOrderOfflineResponse ixvonexLogisticsOpDeliverySendOrderOffline(DalreTro.Request.ixvonexLogisticsOpDeliverySendOrderOfflineRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexLogisticsOpDeliverySendOrderOffline(request,shopId);
       }

       public DalreTro.Response.ixvonexLogisticsOpDeliverySendOrderDummyResponse ixvonexLogisticsOpDeliverySendOrderDummy(DalreTro.Request.ixvonexLogisticsOpDeliverySendOrderDummyRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexLogisticsOpDeliverySendOrderDummy(request,shopId);
       }

       /// <summary>
       /// Like the others, the DalreTro response comes back exactly as the service returned it.
       /// </summary>
       public DalreTro.Response.ixvonexLogisticsMySendGoodsAddressListGetResponse ixvonexLogisticsMySendGoodsAddressListGet(DalreTro.Request.ixvonexLogisticsMySendGoodsAddressListGetRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexLogisticsMySendGoodsAddressListGet(request,shopId);
       }

       public DalreTro.Response.ixvonexTradeEcGetOrderSellerViewResponse ixvonexTradeEcGetOrderSellerView(DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeEcGetOrderSellerView(request,shopId);
       }

       public DalreTro.Response.ixvonexTradeEcGetOrderListSellerViewResponse ixvonexTradeEcGetOrderListSellerView(DalreTro.Request.ixvonexTradeEcGetOrderListSellerViewRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeEcGetOrderListSellerView(request,shopId);
       }

       /// <summary>
       /// The Ec-prefixed calls are three separate service methods, each forwarded directly.
       /// </summary>
       public DalreTro.Response.ixvonexTradeEcGetLogisticsInfosSellerViewResponse ixvonexTradeEcGetLogisticsInfosSellerView(DalreTro.Request.ixvonexTradeEcGetLogisticsInfosSellerViewRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeEcGetLogisticsInfosSellerView(request,shopId);
       }

       /// <summary>
       /// The request goes to the service untouched; no decryption or handling of the response
       /// happens in this class.
       /// </summary>
       public DalreTro.Response.ixvonexTradeLogisticsRecevierDecryptResponse ixvonexTradeLogisticsRecevierDecrypt(DalreTro.Request.ixvonexTradeLogisticsRecevierDecryptRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeLogisticsRecevierDecrypt(request,shopId);
       }

       /// <summary>
       /// List and merge calls for sold order ids are separate members; any order between calling
       /// them is up to the caller.
       /// </summary>
       public DalreTro.Response.ixvonexTradeSoldOrderIdGetListResponse ixvonexTradeSoldOrderIdGetList(DalreTro.Request.ixvonexTradeSoldOrderIdGetListRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeSoldOrderIdGetList(request,shopId);
       }

       /// <summary>
       /// This is the last member of the interface region; any new member added to IAPIIxvonexOrder
       /// needs a matching forwarder here.
       /// </summary>
       public DalreTro.Response.ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(DalreTro.Request.ixvonexTradeSoldOrderIdMergeRequest request, int shopId)
       {
           return _aPIIxvonexOrderService.ixvonexTradeSoldOrderIdMerge(request, shopId);
       }

       #endregion
   }
}
