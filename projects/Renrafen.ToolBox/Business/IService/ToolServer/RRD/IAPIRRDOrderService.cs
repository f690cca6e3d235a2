using Renrafen.ToolBox.Common;
using Rrd.Api.Request;
using Rrd.Api.Response;

namespace Renrafen.ToolBox.Business.IService.ToolServer.RRD
{
    /// <summary>
    /// Contract for the phone top-up store: trades, shipping, serial-code checks, shop details,
    /// refunds and goods. Async send and regular send are separate members. Every call is scoped to
    /// shopId.
    /// </summary>
    interface IAPIRRDOrderService : IServiceBase
    {
        #region 订单

        /// <summary>
        /// 手机直冲-物流公司编码查询接口
        /// </summary>
        /// <returns></returns>
        WeibaWxrrdShippingCompanyResponse WeibaWxrrdShippingCompany(WeibaWxrrdShippingCompanyRequest request, int shopId);

        /// <summary>
        /// 手机直冲-异步发货接口
        /// </summary>
        /// <returns></returns>
        WeibaWxrrdTradeAsyncSendResponse WeibaWxrrdTradeAsyncSend(WeibaWxrrdTradeAsyncSendRequest request, int shopId);

        /// <summary>
        /// 手机直冲-校验串码是否允许重复接口
        /// </summary>
        /// <returns></returns>
        WeibaWxrrdTradeCheckSendResposne WeibaWxrrdTradeCheckSend(WeibaWxrrdTradeCheckSendRequest request, int shopId);

        /// <summary>
        /// 手机直冲-发货接口
        /// </summary>
        /// <returns></returns>
        WeibaWxrrdTradeSendResponse WeibaWxrrdTradeSend(WeibaWxrrdTradeSendRequest request, int shopId);

        /// <summary>
        /// 手机直冲-订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdTradeDetailResponse WeibaWxrrdTradeDetail(WeibaWxrrdTradeDetailRequest request, int shopId);

        /// <summary>
        /// 手机直冲-商家信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdShopDetailsResponse WeibaWxrrdShopDetails(WeibaWxrrdShopDetailsRequest request, int shopId);

        /// <summary>
        /// 手机直冲-退款查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdTradeRefundInquiryResponse WeibaWxrrdTradeRefundInquiry(WeibaWxrrdTradeRefundInquiryRequest request, int shopId);

        #endregion

        #region 商品

        /// <summary>
        ///  手机直冲-获取话费商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdGoodsDetailsResponse WeibaWxrrdGoodsDetails(WeibaWxrrdGoodsDetailsRequest request, int shopId);

        /// <summary>
        /// 手机直冲-获取话费商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdGoodsListsResponse WeibaWxrrdGoodsLists(WeibaWxrrdGoodsListsRequest request, int shopId);

        /// <summary>
        /// 手机直冲-平台文档（微服务版）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdMallShopResponse WeibaWxrrdMallShop(WeibaWxrrdMallShopRequest request, int shopId);

        /// <summary>
        /// 手机直冲-获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WeibaWxrrdTradeListsResponse WeibaWxrrdTradeLists(WeibaWxrrdTradeListsRequest request, int shopId);

        #endregion

    }
}
