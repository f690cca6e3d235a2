/*
 * Implements IAPIRRDOrder over the Rrd.Api request and response types by delegating each of its
 * eleven methods to an injected IAPIRRDOrderService. These cover shipping companies, trade sending
 * (plain, asynchronous and check), trade detail, lists and refund inquiry, goods details and
 * lists, and mall and shop details. None of them inspects or alters its arguments or result. A
 * zero or negative shopId, or a null request, reaches the service exactly as given, and service
 * exceptions propagate to the caller.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.ToolServer.RRD;
using Rrd.Api.Request;
using Rrd.Api.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.RRD { 
    internal class APIRRDOrder: IAPIRRDOrder
    {
        /// <summary>
        /// Comes from constructor injection and is never reassigned, although the field is not
        /// readonly.
        /// </summary>
        private IAPIRRDOrderService _service = null;
        public APIRRDOrder(IAPIRRDOrderService service)
        {
            _service = service;
        }

        public WeibaWxrrdShippingCompanyResponse WeibaWxrrdShippingCompany(WeibaWxrrdShippingCompanyRequest request, int shopId)
        {
            return _service.WeibaWxrrdShippingCompany(request, shopId);
        }

        /// <summary>
        /// The asynchronous send, the send check and the plain send are three separate service
        /// calls. This class does not sequence or combine them, so any order, such as checking
        /// before sending, is up to the caller.
        /// </summary>
        public WeibaWxrrdTradeAsyncSendResponse WeibaWxrrdTradeAsyncSend(WeibaWxrrdTradeAsyncSendRequest request, int shopId)
        {
            return _service.WeibaWxrrdTradeAsyncSend(request, shopId);
        }

        public WeibaWxrrdTradeCheckSendResposne WeibaWxrrdTradeCheckSend(WeibaWxrrdTradeCheckSendRequest request, int shopId)
        {
            return _service.WeibaWxrrdTradeCheckSend(request, shopId);
        }

        public WeibaWxrrdTradeSendResponse WeibaWxrrdTradeSend(WeibaWxrrdTradeSendRequest request , int shopId)
        {
            return _service.WeibaWxrrdTradeSend(request, shopId);
        }

        public WeibaWxrrdTradeDetailResponse WeibaWxrrdTradeDetail(WeibaWxrrdTradeDetailRequest request, int shopId)
        {
            return _service.WeibaWxrrdTradeDetail(request, shopId);
        }

        public WeibaWxrrdTradeRefundInquiryResponse WeibaWxrrdTradeRefundInquiry(WeibaWxrrdTradeRefundInquiryRequest request, int shopId)
        {
            return _service.WeibaWxrrdTradeRefundInquiry(request, shopId);
        }

        public WeibaWxrrdGoodsDetailsResponse WeibaWxrrdGoodsDetails(WeibaWxrrdGoodsDetailsRequest request, int shopId)
        {
            return _service.WeibaWxrrdGoodsDetails(request, shopId);
        }

        public WeibaWxrrdGoodsListsResponse WeibaWxrrdGoodsLists(WeibaWxrrdGoodsListsRequest request, int shopId)
        {
            return _service.WeibaWxrrdGoodsLists(request, shopId);
        }

        public WeibaWxrrdMallShopResponse WeibaWxrrdMallShop(WeibaWxrrdMallShopRequest request, int shopId)
        {
            return _service.WeibaWxrrdMallShop(request, shopId);
        }

        public WeibaWxrrdShopDetailsResponse WeibaWxrrdShopDetails(WeibaWxrrdShopDetailsRequest request, int shopId)
        {
            return _service.WeibaWxrrdShopDetails(request, shopId);
        }

        /// <summary>
        /// Any paging or filtering fields in the request are passed through untouched; this method
        /// adds no defaults.
        /// </summary>
        public WeibaWxrrdTradeListsResponse WeibaWxrrdTradeLists(WeibaWxrrdTradeListsRequest request, int shopId)
        {
            return _service.WeibaWxrrdTradeLists(request, shopId);
        }
    }
}
