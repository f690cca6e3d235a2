/*
 * Forwards WM order calls, each with a shopId, to IWMOrderService and returns its response
 * unchanged. The class keeps no state besides the service.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.ToolServer.WM;
using TaltaRen.Request.Order;
using TaltaRen.Response.Order;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.WM
{
    class WMOrder : IWMOrder
    {
        private IWMOrderService _service = null;
        public WMOrder(IWMOrderService service)
        {
            _service = service;
        }
        /// <summary>
        /// Deliver and memo update change orders, while the other methods only read; all of them
        /// use the same pass-through.
        /// </summary>
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return _service.OrderDeliver(request, shopId);
        }
        public OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            return _service.OrderDetailGet(request, shopId);
        }
        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            return _service.OrderListGet(request,shopId);
        }
        public OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId)
        {
            return _service.OrderMemoUpdate(request,shopId);
        }
        /// <summary>
        /// The name drops "Paging", but the method takes the paging request and returns the paging
        /// response. OrderFullInfoGetHighly below uses a separate request type.
        /// </summary>
        public OrderFullInfoGetPagingResponse OrderFullInfoGet(OrderFullInfoGetPagingRequest request, int shopId)
        {
            return _service.OrderFullInfoGet(request, shopId);
        }
        public OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(OrderFullInfoGetHighlyRequest request, int shopId)
        {
            return _service.OrderFullInfoGetHighly(request, shopId);
        }
        public OrderSpuGetResponse OrderSpuGet(OrderSpuGetRequest request, int shopId)
        {
            return _service.OrderSpuGet(request, shopId);
        }

    }
}
