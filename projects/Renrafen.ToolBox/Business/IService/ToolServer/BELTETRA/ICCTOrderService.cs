/*
 * Service contract for CCT order calls. It covers delivery, order listing and product search, and
 * each call takes an SDK request and the shop id.
 */
using BELTETRA.Api.Request;
using BELTETRA.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.BELTETRA
{
    /// <summary>
    /// CCT订单接口
    /// </summary>
    public interface ICCTOrderService : IServiceBase
    {
        OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId);
        OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId);
        ProductSearchListResponse ProductSearchListGet(ProductSearchListRequest request, int shopId);
    }
}
