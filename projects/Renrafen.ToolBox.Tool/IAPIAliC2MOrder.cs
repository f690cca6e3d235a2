using Ixvonex.Api.Response;
using Ixvonex.Api.Request;
using DalreTro.Response.C2M;
using DalreTro.Request.C2M;
using DalreTro.Request;
using DalreTro.Response;

namespace Renrafen.ToolBox.Tool
{
   /// <summary>
   /// Contract for the C2M order calls on Ixvonex. Every method takes a shopId next to the request,
   /// so one implementation serves all connected shops and the id picks which shop's credentials
   /// and session the call runs under.
   /// </summary>
   public interface IAPIAliC2MOrder
   {
       /// <summary>
       /// Returns a list of seller-view orders. Page and filter settings travel in the request, not
       /// in extra parameters.
       /// </summary>
       ixvonexAscpTradeSellerViewGetListResponse AscpTradeSellerViewGetList(ixvonexAscpTradeSellerViewGetListRequest request,int shopId);
       ixvonexAscpTradeSellerViewGetResponse AscpTradeSellerViewGet(ixvonexAscpTradeSellerViewGetRequest request,int shopId);
       ixvonexAscpDeliveryOfflineResponse AscpDeliveryOffline(ixvonexAscpDeliveryOfflineRequest request,int shopId);
       /// <summary>
       /// Returns receiver data in readable form. Call it only for orders the shop needs to ship.
       /// </summary>
       ixvonexAscpTradeSellerViewDecyrptRecevierResponse AscpTradeSellerViewDecyrptRecevier(ixvonexAscpTradeSellerViewDecyrptRecevierRequest request, int shopId);
       ixvonexAscpSoldOrderIdGetListResponse IxvonexAscpSoldOrderIdGetList(ixvonexAscpSoldOrderIdGetListRequest request, int shopId);
       /// <summary>
       /// This has the same name as the merge call in IAPIIxvonexOrder, but the types come from
       /// other imported namespaces. Check the usings before moving code between the two.
       /// </summary>
       ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(ixvonexTradeSoldOrderIdMergeRequest request, int shopId);
   }
}
