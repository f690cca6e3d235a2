/*
 * Service contract for C2M order API calls. Each method takes an SDK request object and the shop
 * id, and returns that call's SDK response type, so the shop id decides which shop the call runs
 * for. It covers listing and reading orders, offline delivery, receiver decryption, and sold order
 * id listing and merging.
 */
using DalreTro.Response.C2M;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.ToolBox.Common;
using DalreTro.Request;
using DalreTro.Response;
using DalreTro.Request.C2M;

namespace Renrafen.ToolBox.Business.IService.ToolServer.AliC2M
{
    /// <summary>
    /// 阿里C2M订单服务业务接口
    /// </summary>
    interface IAPIAliC2MOrderService : IServiceBase
    {
        ixvonexAscpTradeSellerViewGetListResponse AscpTradeSellerViewGetList(
            ixvonexAscpTradeSellerViewGetListRequest request, int shopId);
        ixvonexAscpTradeSellerViewGetResponse AscpTradeSellerViewGet(
              ixvonexAscpTradeSellerViewGetRequest request, int shopId);
        ixvonexAscpDeliveryOfflineResponse AscpDeliveryOffline(
                ixvonexAscpDeliveryOfflineRequest request, int shopId);
        /// <summary>
        /// Uses the request and response types exactly as the SDK names them.
        /// </summary>
        ixvonexAscpTradeSellerViewDecyrptRecevierResponse AscpTradeSellerViewDecyrptRecevier(
            ixvonexAscpTradeSellerViewDecyrptRecevierRequest request, int shopId);
        ixvonexAscpSoldOrderIdGetListResponse IxvonexAscpSoldOrderIdGetList(
            ixvonexAscpSoldOrderIdGetListRequest request, int shopId);
        /// <summary>
        /// A method with this same name and signature also appears in IAPIIxvonexOrderService.
        /// </summary>
        ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(
            ixvonexTradeSoldOrderIdMergeRequest request, int shopId);
    }
}
