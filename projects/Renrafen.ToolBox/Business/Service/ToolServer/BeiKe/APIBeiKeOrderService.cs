/*
 * Exposes four BeiKe calls: listing orders, fetching one order, shipping an order and reading
 * logistics companies. Each call gets a client for the shop id from
 * DefaultBeiKeClientExtendFactory and returns that client's ExecuteWithRetryTime result. All shop
 * and credential handling is left to the factory.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService.ToolServer.BeiKe;
using BeiKeSDK.request;
using BeiKeSDK.response;
namespace Renrafen.ToolBox.Business.Service.ToolServer.BeiKe
{
    internal class APIBeiKeOrderService : IAPIBeiKeOrderService, IServiceBase
    {

        public OrdersGetResponse OrdersGet(OrdersGetRequest request, int shopId)
        {
            // A client is requested anew for every call, and none is kept between calls.
            DefaultBeiKeClientExtend beiKeClient = DefaultBeiKeClientExtendFactory.GetBeiKeClient(shopId);
            return beiKeClient.ExecuteWithRetryTime(request);
        }

        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            DefaultBeiKeClientExtend beiKeClient = DefaultBeiKeClientExtendFactory.GetBeiKeClient(shopId);
            return beiKeClient.ExecuteWithRetryTime(request);
        }

        public OrderLogisticsShipResponse OrderLogisticsShip(OrderLogisticsShipRequest request, int shopId)
        {
            DefaultBeiKeClientExtend beiKeClient = DefaultBeiKeClientExtendFactory.GetBeiKeClient(shopId);
            return beiKeClient.ExecuteWithRetryTime(request);
        }

        public LogisticsCompanyGetResponse LogisticsCompanyGet(LogisticsCompanyGetRequest request, int shopId)
        {
            DefaultBeiKeClientExtend beiKeClient = DefaultBeiKeClientExtendFactory.GetBeiKeClient(shopId);
            return beiKeClient.ExecuteWithRetryTime(request);
        }


    }
}
