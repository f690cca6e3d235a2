/*
 * Service contract for BB order calls. Each method pairs an SDK request with the shop id and
 * returns the matching SDK response.
 */
using BBSdk.Request.Order;
using BBSdk.Response.Order;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.BB
{
    /// <summary>
    /// BB订单服务接口
    /// </summary>
    public interface IBBOrderService : IServiceBase
    {
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);
        OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);
        /// <summary>
        /// These five methods name their types with full BBSdk.Request and BBSdk.Response paths.
        /// The first three use the imported Order namespaces instead.
        /// </summary>
        BBSdk.Response.OrderBatchGetResponse OrderBatchGet(BBSdk.Request.OrderBactchGetRequest request, int shopId);
        BBSdk.Response.OrderDeliverChangeReshipResponse OrderDeliverChangeReship(BBSdk.Request.OrderDeliverChangeReshipRequest request, int shopId);
        BBSdk.Response.OrderRefundGetResponse OrderRefundGet(BBSdk.Request.OrderRefundGetRequest request, int shopId);
        BBSdk.Response.OrderRefundListGetResponse OrderRefundListGet(BBSdk.Request.OrderRefundListGetRequest request, int shopId);
        BBSdk.Response.OrderStatusGetResponse OrderStatusGet(BBSdk.Request.OrderStatusGetRequest request, int shopId);
    }
}
