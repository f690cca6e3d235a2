/*
 * Sends CCJ delivery, order list and product search requests for a shop. Each method takes a new
 * client from DefaultCCJClientExtendFactory, which may refresh the licence or open the edit form
 * first, and returns the result of ExecuteWithRetryTime.
 */
using CCJ.Api.Request;
using CCJ.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService.ToolServer.CCJ;

namespace Renrafen.ToolBox.Business.Service.ToolServer.CCJ
{
    internal class CCJOrderService : ICCJOrderService, IServiceBase
    {
        #region ICCJOrderService Members

        public OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId)
        {
            // GetCCJClient returns null for non-positive ids, for missing shops and for shops with
            // another Sysid, and the next call then throws.
            DefaultCCJClientExtend beltetraClient = DefaultCCJClientExtendFactory.GetCCJClient(shopId);
            return beltetraClient.ExecuteWithRetryTime(request);
        }

        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            DefaultCCJClientExtend beltetraClient = DefaultCCJClientExtendFactory.GetCCJClient(shopId);
            return beltetraClient.ExecuteWithRetryTime(request);
        }

        public ProductSearchListResponse ProductSearchListGet(ProductSearchListRequest request, int shopId)
        {
            DefaultCCJClientExtend beltetraClient = DefaultCCJClientExtendFactory.GetCCJClient(shopId);
            return beltetraClient.ExecuteWithRetryTime(request);
        }


        #endregion
    }
}
