/*
 * Exposes nine operations over RALVENIX request types and sends each one to IAPIMTOrderService
 * under the same method name, with the shop id passed through unchanged. The class adds no logic
 * of its own: return values, including null, and exceptions come straight from the service.
 * Because the only state is the service reference set in the constructor, calls can be made in any
 * order.
 */
using RALVENIX.request;
using RALVENIX.response;
using Renrafen.ToolBox.Business.IService.ToolServer.MT;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.MT
{
    class APIMTOrder : IAPIMTOrder
    {
         /// <summary>
         /// Initialised to null but replaced in the constructor; a null argument there would make
         /// every method throw NullReferenceException.
         /// </summary>
         private IAPIMTOrderService _service = null;

        public APIMTOrder(IAPIMTOrderService service)
        {
            this._service = service;
        }

        /// <summary>
        /// Whatever range the request carries is passed on untouched; this class remembers nothing
        /// from earlier calls.
        /// </summary>
        public GetIncrementOrderListResponse GetIncrementOrderList(GetIncrementOrderListRequest request, int shopId)
         {
             return this._service.GetIncrementOrderList(request, shopId);
         }
        public GetOrderDetailResponse GetOrderDetail(GetOrderDetailRequest request, int shopId)
         {
             return this._service.GetOrderDetail(request, shopId);
         }
        public GetOrderListResponse GetOrderList(GetOrderListRequest request, int shopId)
         {
             return this._service.GetOrderList(request, shopId);
         }
        public GetUnDeliverOrderResponse GetUnDeliverOrder(GetUnDeliverOrderRequest request, int shopId)
         {
             return this._service.GetUnDeliverOrder(request, shopId);
         }
        public LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId)
         {
             return this._service.LogisticsCompaniesGet(request, shopId);
         }
        public OrderShipResponse OrderShip(OrderShipRequest request, int shopId)
         {
             return this._service.OrderShip(request, shopId);
         }
         public OrderStatusGetResponse OrderStatusGet(OrderStatusGetRequest request, int shopId)
        {
            return this._service.OrderStatusGet(request, shopId);
        }
         public GetGoodsListResponse GetGoodsList(GetGoodsListRequest request, int shopId)
         {
             return this._service.GetGoodsList(request, shopId);
         }
         public GoodsInformationGetResponse GoodsInformationGet(GoodsInformationGetRequest request, int shopId)
         {
             return this._service.GoodsInformationGet(request, shopId);
         }
    }
}
