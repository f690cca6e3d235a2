/*
 * Sends BELTETRA delivery, order list and product search requests for a shop. Each method asks
 * DefaultBELTETRAClientExtendFactory for a client built from the shop id and returns what
 * ExecuteWithRetryTime returns. Every call therefore repeats the shop lookup, any licence refresh
 * or form prompt, and client creation.
 */
using BELTETRA.Api.Request;
using BELTETRA.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService.ToolServer.BELTETRA;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BELTETRA
{
    internal class BELTETRAOrderService : ICCTOrderService, IServiceBase
    {
        #region ICCTOrderService Members

        public OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId)
        {
            // GetBELTETRAClient returns null for unknown, non-BELTETRA or non-positive ids, and this call
            // then throws.
            DefaultBELTETRAClientExtend beltetraClient = DefaultBELTETRAClientExtendFactory.GetBELTETRAClient(shopId);
            return beltetraClient.ExecuteWithRetryTime(request);
        }

        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            // As in OrderDeliver, a new client is built for this call from the shop's current key
            // and secret.
            DefaultBELTETRAClientExtend beltetraClient = DefaultBELTETRAClientExtendFactory.GetBELTETRAClient(shopId);
            return beltetraClient.ExecuteWithRetryTime(request);
        }

        public ProductSearchListResponse ProductSearchListGet(ProductSearchListRequest request, int shopId)
        {
            DefaultBELTETRAClientExtend beltetraClient = DefaultBELTETRAClientExtendFactory.GetBELTETRAClient(shopId);
            return beltetraClient.ExecuteWithRetryTime(request);
        }

        #endregion
    }
}
