/*
 * Service contract for Ccj order calls. It covers delivery, order listing and product search, and
 * each call takes an SDK request and the shop id.
 */
using CCJ.Api.Request;
using CCJ.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.CCJ
{
    /// <summary>
    /// Ccj订单接口
    /// </summary>
    public interface ICCJOrderService : IServiceBase
    {
        OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId);
        OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId);
        ProductSearchListResponse ProductSearchListGet(ProductSearchListRequest request, int shopId);
    }
}
