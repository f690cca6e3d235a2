/*
 * Presents the Taobao trade, logistics, rating, invoice and address-privacy calls of
 * IAPITaobaoTrade, each forwarded with its shop id to the injected IAPITaobaoTradeService. Four
 * calls first compare the shop's app key from GetTBAppKey with two listed strings: the memo update
 * and the three sold-trade list queries. On a match they return a locally built error response.
 * Every other call, including single-trade reads and shipping, goes straight to the service and
 * returns its response unchanged.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    class APITaobaoTrade:IAPITaobaoTrade
    {
        /// <summary>
        /// Set once in the constructor and shared by all methods. A null service shows up as a
        /// NullReferenceException on the first call, not at construction.
        /// </summary>
        private IAPITaobaoTradeService _aPITaobaoTradeService = null;
        public APITaobaoTrade(IAPITaobaoTradeService aPITaobaoTradeService)
        {
            _aPITaobaoTradeService = aPITaobaoTradeService;
        }

        /// <summary>
        /// 无物流订单发货接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsDummySendResponse SendDummy(Top.Api.Request.LogisticsDummySendRequest request, int shopId)
        {
            // The shipping calls (dummy, offline, online, confirm) carry no key check, so a shop
            // refused for trade lists can still ship orders.
            return _aPITaobaoTradeService.SendDummy(request, shopId);
        }

        /// <summary>
        /// 使用除在线选择物流公司外的自有物流服务进行发货时需要调用本接口通知淘宝对订单发货处理进行控制
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOfflineSendResponse SendOffline(Top.Api.Request.LogisticsOfflineSendRequest request, int shopId)
        {
            // SendOffline uses the LogisticsOfflineSendRequest type. LogisticsOfflineSend below
            // takes a different request type and calls a different service method, and both simply
            // forward.
            return _aPITaobaoTradeService.SendOffline(request, shopId);
        }

        /// <summary>
        /// 自有物流离线发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IxvonexAscpLogisticsOfflineSendResponse LogisticsOfflineSend(Top.Api.Request.IxvonexAscpLogisticsOfflineSendRequest request, int shopId)
        {
            // Despite the similar name, this routes to the service's LogisticsOfflineSend rather
            // than SendOffline, so the two cannot be swapped for each other.
            return _aPITaobaoTradeService.LogisticsOfflineSend(request, shopId);
        }


        /// <summary>
        /// 发货接口，使用在线选择物流公司方式进行发货时需要调用本接口通知淘宝对订单发货处理进行控制
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LogisticsOnlineSendResponse SendOnline(Top.Api.Request.LogisticsOnlineSendRequest request, int shopId)
        {
            // Online send and ConfirmOnline are forwarded independently. This class does not
            // enforce any order between them.
            return _aPITaobaoTradeService.SendOnline(request, shopId);
        }


        /// <summary>
        /// 确认发货接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOnlineConfirmResponse ConfirmOnline(Top.Api.Request.LogisticsOnlineConfirmRequest request, int shopId)
        {
            return _aPITaobaoTradeService.ConfirmOnline(request, shopId);
        }


        /// <summary>
        /// 修改交易备注
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId)
        {
            // Memo update is the only gated call here that changes data. On a match it returns a
            // TradeMemoUpdateResponse with ErrCode "00" and the permission message, and the memo
            // is not sent to the service.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new TradeMemoUpdateResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoTradeService.MemoUpdate(request, shopId);
            }
        }

        /// <summary>
        /// 单个评价或追加评价
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId)
        {
            // Rating is not gated. RateAdd sends one rating and RateListAdd further down sends a
            // batch, and both are forwarded unchanged.
            return _aPITaobaoTradeService.RateAdd(request, shopId);
        }

        /// <summary>
        /// 获取当前用户已卖出交易数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TradesSoldGetResponse GetTradesSold(TradesSoldGetRequest request, int shopId)
        {
            // The sold-trade list uses the same check as MemoUpdate. Both string comparisons are
            // ordinal and case-sensitive, so only an exact match blocks the call.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new TradesSoldGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoTradeService.GetTradesSold(request, shopId);
            }
        }

        /// <summary>
        /// 获取当前用户已卖出的增量交易数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TradesSoldIncrementGetResponse GetTradesSoldIncrement(TradesSoldIncrementGetRequest request, int shopId)
        {
            // The incremental list is gated the same way, so for a listed key all three sold-trade
            // list calls return the error response, while TradesSoldQuery below is not checked.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new TradesSoldIncrementGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoTradeService.GetTradesSoldIncrement(request, shopId);
            }
        }

        /// <summary>
        /// 批量获取当前用户已卖出的增量交易数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TradesSoldIncrementvGetResponse GetTradesSoldIncrementv(TradesSoldIncrementvGetRequest request, int shopId)
        {
            // Same gate again. Each method has its own response type, so each branch builds its
            // own error object with the same ErrCode and ErrMsg.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new TradesSoldIncrementvGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoTradeService.GetTradesSoldIncrementv(request, shopId);
            }
        }

        /// <summary>
        /// 获取单笔交易的详细信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TradeFullinfoGetResponse GetTradeFullinfo(TradeFullinfoGetRequest request, int shopId)
        {
            // Single-trade reads (full info here, the basic GetTrade next) are not gated, so they
            // work for a shop whose list calls are refused.
            return _aPITaobaoTradeService.GetTradeFullinfo(request, shopId);
        }

        /// <summary>
        /// 使用此方法可获取单笔交易数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TradeGetResponse GetTrade(TradeGetRequest request, int shopId)
        {
            return _aPITaobaoTradeService.GetTrade(request, shopId);
        }

        /// <summary>
        /// 批量添加评价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TraderateListAddResponse RateListAdd(TraderateListAddRequest request, int shopId)
        {
            return _aPITaobaoTradeService.RateListAdd(request, shopId);
        }

        /// <summary>
        /// 获取淘宝后台已发货的物流信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsOrdersDetailGetResponse GetLogisticsOrdersDetail(LogisticsOrdersDetailGetRequest request , int shopId)
        {
            // The logistics detail read and the address search have no gate, and their responses
            // are returned exactly as the service gives them.
            return _aPITaobaoTradeService.GetLogisticsOrdersDetail(request, shopId);
        }


        /// <summary>
        /// 查询地址信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsAddressSearchResponse SearchLogisticsAddress(LogisticsAddressSearchRequest request, int shopId)
        {
            return _aPITaobaoTradeService.SearchLogisticsAddress(request, shopId);
        }


        /// <summary>
        /// 查询申请开发票
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IxvonexEinvoiceApplyGetResponse IxvonexEinvoiceApplyGet(IxvonexEinvoiceApplyGetRequest request, int shopId)
        {
            // The invoice application query carries no key check; request and shop id pass through
            // untouched.
            return _aPITaobaoTradeService.IxvonexEinvoiceApplyGet(request, shopId);
        }


        /// <summary>
        /// 订单列表查询接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TradesSoldQueryResponse TradesSoldQuery(TradesSoldQueryRequest request, int shopId)
        {
            // TradesSoldQuery lists orders like GetTradesSold but skips the app-key gate, so it
            // reaches the service for any key.
            return _aPITaobaoTradeService.TradesSoldQuery(request, shopId);
        }


        /// <summary>
        /// 解密OAID
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TopOaidDecryptResponse TopOaidDecrypt(TopOaidDecryptRequest request, int shopId)
        {
            // OAID decrypt and merge are forwarded without checks, and this layer neither reads
            // nor logs the values involved.
            return _aPITaobaoTradeService.TopOaidDecrypt(request, shopId);
        }


        /// <summary>
        /// 合并当前用户指定的OAID
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TopOaidMergeResponse TopOaidMerge(TopOaidMergeRequest request, int shopId)
        {
            return _aPITaobaoTradeService.TopOaidMerge(request, shopId);
        }


        /// <summary>
        /// 订单修改收货地址的API接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TradeShippingaddressUpdateResponse TradeShippingaddressUpdate(TradeShippingaddressUpdateRequest request, int shopId)
        {
            // The address change goes straight to the service, and nothing here validates the new
            // address before it is sent.
            return _aPITaobaoTradeService.TradeShippingaddressUpdate(request, shopId);
        }

    }
}
