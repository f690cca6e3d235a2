/*
 * Wraps the order endpoints as thin pass-throughs. Each method asks DefaultWMClientExtendFactory
 * for a client for the shop, which may refresh the shop's token, then hands the typed request to
 * ExecuteWithRetryTime and returns its response unchanged. A new client is built on every call, so
 * each call reloads the shop.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.WM;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Util;
using Renrafen.CommonUtil;

using TaltaRen;
using TaltaRen.Response.Order;
using TaltaRen.Request.Order;

namespace Renrafen.ToolBox.Business.Service.ToolServer.WM
{
    /// <summary>
    /// No method checks the client: when GetWMClient returns null, for a non-positive id, an
    /// unknown shop or a Sysid other than 28, the call throws NullReferenceException.
    /// </summary>
    class WMOrderService:IWMOrderService, IServiceBase
    {
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            // Each call repeats the shop lookup and any token refresh, so many calls in a row pay
            // that cost every time.
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }

        public OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }

        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }

        public OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId)
        {
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }

        public OrderFullInfoGetPagingResponse OrderFullInfoGet(OrderFullInfoGetPagingRequest request, int shopId)
        {
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }

        public OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(OrderFullInfoGetHighlyRequest request, int shopId)
        {
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }

        public OrderSpuGetResponse OrderSpuGet(OrderSpuGetRequest request, int shopId)
        {
            DefaultWMClientExtend wmClient = DefaultWMClientExtendFactory.GetWMClient(shopId);
            return wmClient.ExecuteWithRetryTime(request);
        }
    }
}
