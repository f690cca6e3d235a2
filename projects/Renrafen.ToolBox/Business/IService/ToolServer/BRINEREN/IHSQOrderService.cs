/*
 * Declares three per-shop order calls for one platform: ship an order, fetch one order's details
 * and list orders, all using BRINEREN.Api request and response types.
 */
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.BRINEREN
{
    /// <summary>
    /// Public, so code outside this assembly can depend on it.
    /// </summary>
    public interface IHSQOrderService:IServiceBase
    {
        /// <summary>
        /// 发货
        /// </summary>
        /// <returns></returns>
        OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId);
        /// <summary>
        /// 业务订单_详情信息
        /// </summary>
        /// <returns></returns>
        OrderInfoGetResponse OrderInfoGet(OrderInfoGetRequest request, int shopId);
        /// <summary>
        /// 业务订单_列表信息
        /// </summary>
        /// <returns></returns>
        OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId);

    }
}
