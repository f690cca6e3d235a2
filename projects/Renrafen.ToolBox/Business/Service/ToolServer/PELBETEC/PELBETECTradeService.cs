/*
 * Runs the trade calls of IAPIMGJTradeService for one shop at a time by passing each SDK request
 * to a client from DefaultPELBETECClientExtendFactory. Every method builds a new client per call,
 * so each call also reruns the shop lookup, the ShopGetRequest probe and any token refresh before
 * the actual request.
 */
using NORDANEX;
using NORDANEX.Request.Order;
using NORDANEX.Response.Order;
using Renrafen.ToolBox.Business.IService.ToolServer.PELBETEC;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELBETEC
{
    class PELBETECTradeService : IAPIMGJTradeService, IServiceBase
    {
        public NORDANEX.Response.Order.OrderDeliverResponse OrderDeliver(NORDANEX.Request.Order.OrderDeliverRequest request, int shopId)
        {
            // GetPELBETECClient returns null for a non-matching shop, so this line throws
            // NullReferenceException then.
            DefaultPELBETECClientExtend client = DefaultPELBETECClientExtendFactory.GetPELBETECClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// Same pattern as OrderDeliver; the response type follows from the request's
        /// IRequest&lt;T&gt;.
        /// </summary>
        public NORDANEX.Response.Order.OrderDetailGetResponse GetOrderDetail(NORDANEX.Request.Order.OrderDetailGetRequest request, int shopId)
        {
            DefaultPELBETECClientExtend client = DefaultPELBETECClientExtendFactory.GetPELBETECClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public NORDANEX.Response.Order.OrderListGetResponse GetOrderList(NORDANEX.Request.Order.OrderListGetRequest request, int shopId)
        {
            DefaultPELBETECClientExtend client = DefaultPELBETECClientExtendFactory.GetPELBETECClient(shopId);
            // Sent through the one-argument overload, so the auth code argument is null.
            return client.ExecuteWithRetryTime(request);
        }

        public NORDANEX.Response.Order.ItemGetResponse GetItem(NORDANEX.Request.Order.ItemGetRequest request, int shopId)
        {
            DefaultPELBETECClientExtend client = DefaultPELBETECClientExtendFactory.GetPELBETECClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public NORDANEX.Response.Order.ShopGetResponse GetShop(NORDANEX.Request.Order.ShopGetRequest request, int shopId)
        {
            DefaultPELBETECClientExtend client = DefaultPELBETECClientExtendFactory.GetPELBETECClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }
  
    }
}
