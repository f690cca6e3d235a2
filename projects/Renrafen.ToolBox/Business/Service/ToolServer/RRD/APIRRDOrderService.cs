/*
 * Wraps each RRD open-API call behind a method that takes the request and a shop id. Every method
 * asks DefaultRRDClientExtendFactory for a client built for that shop, then sends the request
 * through ExecuteWithRetryTime using the session decrypted from the shop's stored Authcode. No
 * state is kept here: the factory looks the shop up and builds a new client on every call. The
 * factory returns null when the shop id is not positive, the shop is not found or its Sysid is not
 * 42, and every method here then throws a NullReferenceException.
 */
using Rrd.Api;
using Rrd.Api.Request;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.RRD;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.Service.ToolServer.RRD
{
    /// <summary>
    /// 退款器的API 
    /// </summary>
    internal class APIRRDOrderService : IAPIRRDOrderService, IServiceBase
    {

        /// <summary>
        /// The request is passed on unchanged, and the generic argument fixes the response type,
        /// which must match the request's IRrdRequest&lt;T&gt; type or the call will not compile.
        /// </summary>
        public Rrd.Api.Response.WeibaWxrrdShippingCompanyResponse WeibaWxrrdShippingCompany(Rrd.Api.Request.WeibaWxrrdShippingCompanyRequest request, int shopId)
        {
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdShippingCompanyResponse>(request);
        }

        public Rrd.Api.Response.WeibaWxrrdTradeAsyncSendResponse WeibaWxrrdTradeAsyncSend(Rrd.Api.Request.WeibaWxrrdTradeAsyncSendRequest request, int shopId)
        {
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            // The response is returned as received, with no check of its error fields here, so
            // callers must inspect it themselves.
            Rrd.Api.Response.WeibaWxrrdTradeAsyncSendResponse response = rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdTradeAsyncSendResponse>(request);

            return response;
        }

        public Rrd.Api.Response.WeibaWxrrdTradeCheckSendResposne WeibaWxrrdTradeCheckSend(Rrd.Api.Request.WeibaWxrrdTradeCheckSendRequest request, int shopId)
        {
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            Rrd.Api.Response.WeibaWxrrdTradeCheckSendResposne response = rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdTradeCheckSendResposne>(request);

            return response;
        }

        public Rrd.Api.Response.WeibaWxrrdTradeSendResponse WeibaWxrrdTradeSend(Rrd.Api.Request.WeibaWxrrdTradeSendRequest request, int shopId)
        {
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            Rrd.Api.Response.WeibaWxrrdTradeSendResponse response = rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdTradeSendResponse>(request);

            return response;
        }

        public Rrd.Api.Response.WeibaWxrrdTradeDetailResponse WeibaWxrrdTradeDetail(Rrd.Api.Request.WeibaWxrrdTradeDetailRequest request, int shopId)
        {
            // The shopId only chooses whose session signs the call, so the trade to look up must
            // already be set on the request.
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            Rrd.Api.Response.WeibaWxrrdTradeDetailResponse response = rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdTradeDetailResponse>(request);

            return response;
        }




        /// <summary>
        /// Same shape as the trade methods: the shop's own session is used and the response comes
        /// back untouched.
        /// </summary>
        public Rrd.Api.Response.WeibaWxrrdShopDetailsResponse WeibaWxrrdShopDetails(Rrd.Api.Request.WeibaWxrrdShopDetailsRequest request, int shopId)
        {
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdShopDetailsResponse>(request);
        }

        public Rrd.Api.Response.WeibaWxrrdTradeRefundInquiryResponse WeibaWxrrdTradeRefundInquiry(Rrd.Api.Request.WeibaWxrrdTradeRefundInquiryRequest request, int shopId)
        {
            DefaultRRDClientExtend rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdTradeRefundInquiryResponse>(request);
        }
        public Rrd.Api.Response.WeibaWxrrdGoodsDetailsResponse WeibaWxrrdGoodsDetails(Rrd.Api.Request.WeibaWxrrdGoodsDetailsRequest request, int shopId)
        {
            // var resolves to the same DefaultRRDClientExtend type that the explicit declarations
            // above name.
            var rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdGoodsDetailsResponse>(request);
        }

        public Rrd.Api.Response.WeibaWxrrdGoodsListsResponse WeibaWxrrdGoodsLists(Rrd.Api.Request.WeibaWxrrdGoodsListsRequest request, int shopId)
        {
            var rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdGoodsListsResponse>(request);
        }
        public Rrd.Api.Response.WeibaWxrrdMallShopResponse WeibaWxrrdMallShop(Rrd.Api.Request.WeibaWxrrdMallShopRequest request, int shopId)
        {
            var rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdMallShopResponse>(request);
        }

        /// <summary>
        /// Any paging or filter values travel only inside the request, and this method adds nothing
        /// to it.
        /// </summary>
        public Rrd.Api.Response.WeibaWxrrdTradeListsResponse WeibaWxrrdTradeLists(Rrd.Api.Request.WeibaWxrrdTradeListsRequest request, int shopId)
        {
            var rrdClient = DefaultRRDClientExtendFactory.GetRRDClient(shopId);
            return rrdClient.ExecuteWithRetryTime<Rrd.Api.Response.WeibaWxrrdTradeListsResponse>(request);
        }
    }
}
