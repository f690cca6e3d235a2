/*
 * Passes Zhe800 order delivery, detail and list requests, each with a shop id, to the injected
 * IZhe800OrderService and returns its responses unchanged. The service reference is set once in
 * the constructor and is the class's only state.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Zhe800;
using Zhe800Sdk.Request.Order;
using Zhe800Sdk.Response.Order;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Zhe800
{
    /// <summary>
    /// 折800订单接口实现
    /// </summary>
   class Zhe800Order:Tool.SysAPI.IAPIZhe800Order
    {
        IZhe800OrderService _service = null;
        public Zhe800Order(IZhe800OrderService service)
        {
            _service = service;
        }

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
            return _service.OrderListGet(request, shopId);
        }
    }
}
