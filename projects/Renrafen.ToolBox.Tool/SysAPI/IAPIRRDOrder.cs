/*
 * Declares the Rrd.Api contract for shipping companies, trade sending, trade detail, trade lists,
 * refund inquiry, and goods and shop reads. Every member takes its request plus an int shop id and
 * returns the response that matches it.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using Rrd.Api.Request;
    using Rrd.Api.Response;

    public interface IAPIRRDOrder
    {
        WeibaWxrrdShippingCompanyResponse WeibaWxrrdShippingCompany(WeibaWxrrdShippingCompanyRequest request, int shopId);
        /// <summary>
        /// Despite Async in its name, this returns its response type directly rather than a Task,
        /// so it cannot be awaited. The check-send and plain send calls beside it are separate
        /// members with their own request types.
        /// </summary>
        WeibaWxrrdTradeAsyncSendResponse WeibaWxrrdTradeAsyncSend(WeibaWxrrdTradeAsyncSendRequest request, int shopId);
        WeibaWxrrdTradeCheckSendResposne WeibaWxrrdTradeCheckSend(WeibaWxrrdTradeCheckSendRequest request, int shopId);
        WeibaWxrrdTradeSendResponse WeibaWxrrdTradeSend(WeibaWxrrdTradeSendRequest request, int shopId);
        WeibaWxrrdTradeDetailResponse WeibaWxrrdTradeDetail(WeibaWxrrdTradeDetailRequest request, int shopId);
        WeibaWxrrdTradeRefundInquiryResponse WeibaWxrrdTradeRefundInquiry(WeibaWxrrdTradeRefundInquiryRequest request, int shopId);
        WeibaWxrrdGoodsDetailsResponse WeibaWxrrdGoodsDetails(WeibaWxrrdGoodsDetailsRequest request, int shopId);
        WeibaWxrrdGoodsListsResponse WeibaWxrrdGoodsLists(WeibaWxrrdGoodsListsRequest request, int shopId);
        WeibaWxrrdMallShopResponse WeibaWxrrdMallShop(WeibaWxrrdMallShopRequest request, int shopId);
        WeibaWxrrdShopDetailsResponse WeibaWxrrdShopDetails(WeibaWxrrdShopDetailsRequest request, int shopId);
        WeibaWxrrdTradeListsResponse WeibaWxrrdTradeLists(WeibaWxrrdTradeListsRequest request, int shopId);
    }
}
