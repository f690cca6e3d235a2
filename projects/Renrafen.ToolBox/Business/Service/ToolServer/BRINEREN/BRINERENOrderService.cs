/*
 * Implements three order calls for a shop: delivery, single order detail and order list. Each
 * method asks DefaultBRINERENClientExtendFactory for a client built from the shop id and runs the
 * request through that client's ExecuteWithRetryTime, returning the typed response. No state is
 * kept between calls, and each method asks the factory again, so the shop id alone selects the
 * credentials used.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.BRINEREN;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model.ToolServer.TaoBao;
using BRINEREN.Api;
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;
using BRINEREN.Api.Domain;


namespace Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN
{
    //HSQ订单服务相关接口实现类
    class BRINERENOrderService : IHSQOrderService, IServiceBase
    {


        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        public OrderDeliveryResponse OrderDeliver(OrderDeliveryRequest request, int shopId)
        {
            var _brineren_client = DefaultBRINERENClientExtendFactory.GetBRINERENClient(shopId);
            // Whatever the factory returns is used directly, so this call depends on it yielding a
            // client for this shopId.
            return _brineren_client.ExecuteWithRetryTime<OrderDeliveryResponse>(request);
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        public OrderInfoGetResponse OrderInfoGet(OrderInfoGetRequest request, int shopId)
        {
            var _brineren_client = DefaultBRINERENClientExtendFactory.GetBRINERENClient(shopId);
            return _brineren_client.ExecuteWithRetryTime<OrderInfoGetResponse>(request);
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        public OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId)
        {
            var _brineren_client = DefaultBRINERENClientExtendFactory.GetBRINERENClient(shopId);
            return _brineren_client.ExecuteWithRetryTime<OrdersGetResponse>(request);
        }
    }
}
