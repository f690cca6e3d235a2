/*
 * Maps the IMDOrder contract one to one onto IMDOrderService: each of its seven methods returns
 * exactly what the matching service method returns for the same request and shop id. Nothing is
 * validated, transformed or remembered between calls, so behaviour on bad input, failures or null
 * results is entirely the service's.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.MD;
using Renrafen.ToolBox.Tool.SysAPI;
using TaltaRen.Request.Order;
using TaltaRen.Response.Order;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.MD
{
    /// <summary>
    /// Forwards calls to the injected service; its request and response types come from TaltaRen.
    /// </summary>
    class MDOrder:IMDOrder
    {
        /// <summary>
        /// The null initializer is overwritten by the constructor before any method can run.
        /// </summary>
        private IMDOrderService _service = null;

        public MDOrder(IMDOrderService service)
        {
            this._service = service;
        }
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return _service.OrderDeliver(request,shopId);
        }
        public OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            return _service.OrderDetailGet(request, shopId);
        }
        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            return _service.OrderListGet(request, shopId);
        }
        public OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId)
        {
            return _service.OrderMemoUpdate(request, shopId);
        }
        /// <summary>
        /// The public name drops the Paging part that appears in the request and response type
        /// names; the service method uses the same shorter name.
        /// </summary>
        public OrderFullInfoGetPagingResponse OrderFullInfoGet(OrderFullInfoGetPagingRequest request, int shopId)
        {
            return _service.OrderFullInfoGet(request, shopId);
        }
        public OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(OrderFullInfoGetHighlyRequest request, int shopId)
        {
            return _service.OrderFullInfoGetHighly(request, shopId);
        }
        public  OrderSpuGetResponse OrderSpuGet(OrderSpuGetRequest request, int shopId)
        {
            return _service.OrderSpuGet(request, shopId);
        }
    }
}
