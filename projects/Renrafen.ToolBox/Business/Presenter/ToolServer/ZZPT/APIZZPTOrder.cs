/*
 * Forwards ZZPT order shipping, order list and single-order requests for a shop to the injected
 * IAPIZZPTOrderService and returns its responses unchanged. The method names differ from the SDK
 * request types; for example, OrderDeliver takes an OrderLogisticsShipRequest.
 */
using ZZPTSDK.request;
using ZZPTSDK.response;
using Renrafen.ToolBox.Business.IService.ToolServer.ZZPT;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.ZZPT
{
    /// <summary>
    /// ZZPT订单接口实现
    /// </summary>
    class APIZZPTOrder:Tool.SysAPI.IAPIZZPTOrder
    {
        /// <summary>
        /// The only state, set once by the constructor.
        /// </summary>
        IAPIZZPTOrderService _service = null;
        public APIZZPTOrder(IAPIZZPTOrderService service)
        {
            _service = service;
        }

        public OrderLogisticsShipResponse OrderDeliver(OrderLogisticsShipRequest request, int shopId)
        {
            return _service.OrderDeliver(request, shopId);
        }

        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            return _service.OrderListGet(request, shopId);
        }


        public OrderGetResponse OrderDetailGet(OrderGetRequest request, int shopId)
        {
            return _service.OrderDetailGet(request, shopId);
        }
    }
}
