/*
 * Routes order, item and shop lookups over MLSSdk types to IAPIMLSOrderService and returns each
 * response untouched. The five methods share only the stored service reference and keep no other
 * state, so they may be called in any order.
 */
using MLSSdk.Request.Order;
using MLSSdk.Response.Order;
using Renrafen.ToolBox.Business.IService.ToolServer.MLS;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.MLS
{
    class APIMLSOrder : IAPIMLSOrder
    {
        private IAPIMLSOrderService _service = null;

        /// <summary>
        /// No null check: a null service is kept, and the first call throws NullReferenceException.
        /// </summary>
        public APIMLSOrder(IAPIMLSOrderService service)
        {
            this._service = service;
        }

        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return _service.OrderDeliver(request, shopId);
        }
        public OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId)
        {
            return _service.GetOrderDetail(request, shopId);
        }
        public OrderListGetResponse GetOrderList(OrderListGetRequest request, int shopId)
        {
            return _service.GetOrderList(request, shopId);
        }
        /// <summary>
        /// Item and shop lookups go to the same service as the order calls.
        /// </summary>
        public ItemGetResponse GetItem(ItemGetRequest request, int shopId)
        {
            return this._service.GetItem(request, shopId);
        }
        public ShopGetResponse GetShop(ShopGetRequest request, int shopId)
        {
            return this._service.GetShop(request, shopId);
        }
    }
}
