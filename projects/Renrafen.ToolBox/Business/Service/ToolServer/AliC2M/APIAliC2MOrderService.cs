/*
 * Thin facade over the AliC2M API. Each of its six methods gets a client for the given shop id
 * from DefaultAliC2MClientFactory, sends the request through ExecuteWithRetry and returns the
 * typed response as is. GetClient(int) selects the transfer URL, so every call here goes to
 * C2MRequestUrl. A new client is built for each call, and nothing is kept between calls.
 */
using Ixvonex.Api;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response; 
using Renrafen.ToolBox.Business.IService.ToolServer.AliC2M;
using DalreTro.Response;
using DalreTro.Response.C2M;
using DalreTro.Request.C2M;
using DalreTro.Request;

namespace Renrafen.ToolBox.Business.Service.ToolServer.AliC2M
{
    internal class APIAliC2MOrderService : IAPIAliC2MOrderService
    {
        public ixvonexAscpTradeSellerViewGetListResponse AscpTradeSellerViewGetList(ixvonexAscpTradeSellerViewGetListRequest request, int shopId)
        {
            // For a positive shopId the client carries a session only when the shop's Sysid is 51.
            // For any other shop, and for shopId 0 or less, the session is empty.
            DefaultAliC2MClientExtend ext = DefaultAliC2MClientFactory.GetClient(shopId);
            return ext.ExecuteWithRetry(request);
        }

        public ixvonexAscpTradeSellerViewGetResponse AscpTradeSellerViewGet(ixvonexAscpTradeSellerViewGetRequest request, int shopId)
        {
            DefaultAliC2MClientExtend ext = DefaultAliC2MClientFactory.GetClient(shopId);
            return ext.ExecuteWithRetry(request);
        }
        
        public ixvonexAscpDeliveryOfflineResponse AscpDeliveryOffline(ixvonexAscpDeliveryOfflineRequest request, int shopId)
        {
            DefaultAliC2MClientExtend ext = DefaultAliC2MClientFactory.GetClient(shopId);
            return ext.ExecuteWithRetry(request);
        }
        
        public ixvonexAscpTradeSellerViewDecyrptRecevierResponse AscpTradeSellerViewDecyrptRecevier(ixvonexAscpTradeSellerViewDecyrptRecevierRequest request, int shopId)
        {
            DefaultAliC2MClientExtend ext = DefaultAliC2MClientFactory.GetClient(shopId);
            return ext.ExecuteWithRetry(request);
        }
        
        public ixvonexAscpSoldOrderIdGetListResponse IxvonexAscpSoldOrderIdGetList(ixvonexAscpSoldOrderIdGetListRequest request, int shopId)
        {
            DefaultAliC2MClientExtend ext = DefaultAliC2MClientFactory.GetClient(shopId);
            return ext.ExecuteWithRetry(request);
        }

        public ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(ixvonexTradeSoldOrderIdMergeRequest request, int shopId)
        {
            DefaultAliC2MClientExtend ext = DefaultAliC2MClientFactory.GetClient(shopId);
            return ext.ExecuteWithRetry(request);
        }

    }
}
