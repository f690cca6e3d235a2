/*
 * Routes order, logistics and trade API calls for a shop through a client built for each call.
 * Every service method asks DefaultIxvonexClientFactory for a client by shop id and runs the
 * request with ExecuteWithRetry. The factory loads the shop, picks RequestUrl or OrdiRequestUrl,
 * and resolves the app key and secret from the shop. It attaches a session only for shops of the
 * IXVONEX system type. DefaultIxvonexClientExtend adds that session and a retry count of at least
 * one to the base client. No client is cached, so each call repeats the shop lookup and, for
 * IXVONEX shops, the session lookup.
 */
using Ixvonex.Api;
using   Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.Ixvonex;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex
{
    /// <summary>
    /// Holds no state. Every method is the same two steps and differs only in its request and
    /// response types.
    /// </summary>
    internal class APIIxvonexOrderService : IAPIIxvonexOrderService, IServiceBase
    {
        #region IAPIIxvonexOrderService 成员

        /// <summary>
        /// Uses the overload that takes only a shop id, so the transfer URL is chosen and, for
        /// shops of the IXVONEX system type, a session is looked up before the request is sent.
        /// </summary>
        public TradeOrderDetailGetResponse GetTradeOrderDetailNew(TradeOrderDetailGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
               /// <summary>
        /// 带重试功能的查询交易订单列表
        /// </summary>
        /// <param name="request">查询交易订单列表的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public TradeOrderListGetResponse GetTradeOrderListNew(TradeOrderListGetRequest request, int shopId)
        {
            // Shop ids of zero or below still produce a client, only with an empty session.
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的查询交易订单列表
        /// </summary>
        /// <param name="request">查询交易订单列表的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public OldTradeOrderListGetResponse GetTradeOrderListOld(OldTradeOrderListGetRequest request, int shopId)
        {
            // The Old request types go through the same client and retry path as the New ones;
            // only the response type differs.
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的查询交易订单详情
        /// </summary>
        /// <param name="request">查询交易订单详情的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public OldTradeOrderDetailGetResponse GetOldTradeDetailOrder(OldTradeOrderDetailGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

              /// <summary>
        /// 带重试功能的批量评价
        /// </summary>
        /// <param name="request">批量评价的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>

        public TradeOrderBatchRateResponse TradeOrderBatchRate(TradeOrderBatchRateRequest request, int shopId)
        {
            // The response type is inferred from the request's IIxvonexRequest<T> argument, so no
            // type argument is written.
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的查询物流发货地址
        /// </summary>
        /// <param name="request">查询物流发货地址的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public TradeFreightSendGoodsAddressListGetResponse GetTradeFreightSendGoodsAddressList(TradeFreightSendGoodsAddressListGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的查询物流跟踪数据
        /// </summary>
        /// <param name="request">查询物流跟踪数据的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public LogisticsTraceGetResponse GetLogisticsTrace(LogisticsTraceGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

    

        /// <summary>
        /// 带重试功能的线下物流发货
        /// </summary>
        /// <param name="request">线下物流发货的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public LogisticsOfflineSendResponse SendLogisticsOffline(LogisticsOfflineSendRequest request, int shopId)
        {
            // The client is built fresh here, so a change to a shop's record or session is picked
            // up on the next call.
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的查询物流公司
        /// </summary>
        /// <param name="request">查询物流公司的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public LogisticsCompaniesGetResponse GetLogisticsCompanies(LogisticsCompaniesGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的虚拟物流发货
        /// </summary>
        /// <param name="request">虚拟物流发货的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public LogisticsDummySendResponse SendLogisticsVirtual(LogisticsDummySendRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能的批量查询物流信息
        /// </summary>
        /// <param name="request">批量查询物流信息的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public LogisticsOrdersGetResponse GetLogisticsOrders(LogisticsOrdersGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 带重试功能送货单获取接口，返回送货单打印ID
        /// </summary>
        /// <param name="request">送货单获取接口，返回送货单打印ID的请求包</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回请求结果</returns>
        public GetSellerOrderListResponse GetSellerOrderList(GetSellerOrderListRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        /// <summary>
        /// The methods below take request and response types from the DalreTro namespace, not
        /// Ixvonex.Api. They still go through the same client factory and retry call.
        /// </summary>
        public DalreTro.Response.ixvonexTradeGetSellerViewResponse ixvonexTradeGetSellerView(DalreTro.Request.ixvonexTradeGetSellerViewRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        /// <summary>
        /// The DalreTro request types implement IIxvonexRequest&lt;T&gt;, which is what lets this
        /// generic retry call accept them.
        /// </summary>
        public DalreTro.Response.ixvonexLogisticsOpDeliverySendOrderOfflineResponse ixvonexLogisticsOpDeliverySendOrderOffline(DalreTro.Request.ixvonexLogisticsOpDeliverySendOrderOfflineRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexLogisticsOpDeliverySendOrderDummyResponse ixvonexLogisticsOpDeliverySendOrderDummy(DalreTro.Request.ixvonexLogisticsOpDeliverySendOrderDummyRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexLogisticsMySendGoodsAddressListGetResponse ixvonexLogisticsMySendGoodsAddressListGet(DalreTro.Request.ixvonexLogisticsMySendGoodsAddressListGetRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexTradeEcGetOrderSellerViewResponse ixvonexTradeEcGetOrderSellerView(DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexTradeEcGetOrderListSellerViewResponse ixvonexTradeEcGetOrderListSellerView(DalreTro.Request.ixvonexTradeEcGetOrderListSellerViewRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexTradeEcGetLogisticsInfosSellerViewResponse ixvonexTradeEcGetLogisticsInfosSellerView(DalreTro.Request.ixvonexTradeEcGetLogisticsInfosSellerViewRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexTradeLogisticsRecevierDecryptResponse ixvonexTradeLogisticsRecevierDecrypt(DalreTro.Request.ixvonexTradeLogisticsRecevierDecryptRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexTradeSoldOrderIdGetListResponse ixvonexTradeSoldOrderIdGetList(DalreTro.Request.ixvonexTradeSoldOrderIdGetListRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        public DalreTro.Response.ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(DalreTro.Request.ixvonexTradeSoldOrderIdMergeRequest request, int shopId)
        {
            var client = DefaultIxvonexClientFactory.GetClient(shopId);
            return client.ExecuteWithRetry(request);
        }
    
     

        #endregion
    }

    internal partial class DefaultIxvonexClientExtend : DefaultIxvonexClient
    {
        /// <summary>
        /// Session passed in by the factory. It is empty for shops that are not of the IXVONEX
        /// system type and for shop ids of zero or below.
        /// </summary>
        string _session = string.Empty;
        /// <summary>
        /// The base client receives the URL, key, secret and password; the session is kept only in
        /// this subclass.
        /// </summary>
        internal DefaultIxvonexClientExtend(string serverUrl, string appKey, string appSecret, string session,string renrafenPassword)
            : base(serverUrl, appKey, appSecret,renrafenPassword)
        {
            _session = session;
            // RetryTimes starts at 0 from the property default, so the constructor always sets it
            // to 1; callers can raise it afterwards through the public setter.
            if (RetryTimes <= 0)
            {
                RetryTimes = 1;
            }
        }

        public int RetryTimes { get; set; }

        /// <summary>
        /// Forwards to the two-argument ExecuteWithRetry overload with 0 as the second argument.
        /// </summary>
        public T ExecuteWithRetry<T>(IIxvonexRequest<T> request) where T : IxvonexResponse
        {
            return ExecuteWithRetry<T>(request, 0);
        }
    }
    /// <summary>
    /// Builds a new client for each request and reads shop records through an IShopSetDao that is
    /// fetched lazily.
    /// </summary>
    internal static class DefaultIxvonexClientFactory
    {
        /// <summary>
        /// Passed to every client this factory builds, and also sent as renrafenPassword in
        /// AliC2MSessionGetter's refresh request.
        /// </summary>
        internal const string ServicePassword = "YOUR_SERVICE_PASSWORD";

        /// <summary>
        /// Fetched on the first GetShopById call and reused afterwards.
        /// </summary>
        static Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao;
        private static Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// Uses the session exactly as given, with no check of the shop's system type; the int
        /// overload calls this for ids of zero or below.
        /// </summary>
        public static DefaultIxvonexClientExtend GetClient(string session, bool useTransUrl, Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            var requestUrl = Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.OrdiRequestUrl;
            if (useTransUrl)
            {
                requestUrl = Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.RequestUrl;
            }
            return new DefaultIxvonexClientExtend(requestUrl,
     Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliAppKey(shop), Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliSeckey(shop), session, ServicePassword);
        }
        public static DefaultIxvonexClientExtend GetClient(Renrafen.ToolBox.DbEntity.Sys_shop shop, bool useTransUrl)
        {
            // useTransUrl true selects RequestUrl; false keeps OrdiRequestUrl.
            var requestUrl = Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.OrdiRequestUrl;
            if (useTransUrl)
            {
                requestUrl = Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.RequestUrl;
            }
            // Shops that are null or not of the IXVONEX system type get an empty session. AppKey
            // and secret are still resolved from the shop, including when it is null.
            if (shop == null || shop.Sysid != (int)ESysConstant.IXVONEX)
            {
                return new DefaultIxvonexClientExtend(requestUrl,
     Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliAppKey(shop), Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliSeckey(shop), "", ServicePassword);
            }
            else
            {
                // May block while IxvonexSessionGetter obtains a session, which can include user
                // authorization.
                var auth = IxvonexSessionGetter.GetIxvonexSession(shop);
                return new DefaultIxvonexClientExtend(requestUrl,
     Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliAppKey(shop), Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliSeckey(shop), auth, ServicePassword);
            }
        }

        /// <summary>
        /// Same as passing useTransUrl true.
        /// </summary>
        public static DefaultIxvonexClientExtend GetClient(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            return GetClient(shop, true);
        }

        public static DefaultIxvonexClientExtend GetClient(int shopId, bool useTransUrl)
        {
            // Ids of zero or below skip the system-type check and the session lookup. The shop is
            // still read so that its key and secret can be resolved.
            if (shopId <= 0)
            {
                var shopTemp = GetShopById(shopId);
                return GetClient(string.Empty, useTransUrl, shopTemp);
            }
            // Positive ids go through the Sys_shop overload, which adds a session only for IXVONEX
            // shops.
            var shop = GetShopById(shopId);
            return GetClient(shop, useTransUrl);
        }
        /// <summary>
        /// Every service method above uses this form, so all of them send to the transfer URL.
        /// </summary>
        public static DefaultIxvonexClientExtend GetClient(int shopId)
        {
            return GetClient(shopId, true);
        }
    }
}
