using BRINEREN.Api.Response;
using BRINEREN.Api.Request;
using Renrafen.ToolBox.Business.IService.ToolServer.BRINEREN;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.BRINEREN
{
    /// <summary>
    /// Presenter for BRINEREN delivery and order queries. Each method forwards its request and shop id
    /// to the injected service unchanged.
    /// </summary>
    public class BRINERENOrder : IHSQOrder
    {
        private IHSQOrderService _service=null;
        public BRINERENOrder(IHSQOrderService service)
        {
            this._service = service;
        }

        /// <summary>
        /// The method name differs from the SDK type names, which use Delivery and OrdersGet.
        /// </summary>
        public OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId)
        {
            return _service.OrderDeliver(request, shopId);
        }

        public OrderInfoGetResponse OrderInfoGet(OrderInfoGetRequest request, int shopId)
        {
            return _service.OrderInfoGet(request, shopId);
        }

        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            return _service.OrderListGet(request, shopId);
        }
    }
}
