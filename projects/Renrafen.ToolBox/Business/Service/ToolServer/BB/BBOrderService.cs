/*
 * Forwards order calls for one shop to the BB API: delivery, list, detail, batch, reship change,
 * refunds and status. Each method asks DefaultBBClientExtendFactory for a new client built from
 * that shop's record. It then runs the request through ExecuteWithRetryTime, which uses the auth
 * code stored in that client. No state is kept between calls.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.BB;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BB
{
    class BBOrderService : IServiceBase, IBBOrderService
    {
        /// <summary>
        /// shopId must be positive and name a shop with Sysid 38; otherwise the factory returns
        /// null and the next line throws.
        /// </summary>
        public BBSdk.Response.Order.OrderDeliverResponse OrderDeliver(BBSdk.Request.Order.OrderDeliverRequest request, int shopId)
        {
            // Building the client can re-download and save the shop's order data and ask the shop
            // presenter to renew the auth code, depending on the stored deadline.
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        public BBSdk.Response.Order.OrderListGetResponse OrderListGet(BBSdk.Request.Order.OrderListGetRequest request, int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// The response type comes from the request's generic argument, so the call returns the
        /// matching response without a cast.
        /// </summary>
        public BBSdk.Response.Order.OrderDetailGetResponse OrderDetailGet(BBSdk.Request.Order.OrderDetailGetRequest request, int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public BBSdk.Response.OrderBatchGetResponse OrderBatchGet(BBSdk.Request.OrderBactchGetRequest request, int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public BBSdk.Response.OrderDeliverChangeReshipResponse OrderDeliverChangeReship(BBSdk.Request.OrderDeliverChangeReshipRequest request,int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public BBSdk.Response.OrderRefundGetResponse OrderRefundGet(BBSdk.Request.OrderRefundGetRequest request, int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public BBSdk.Response.OrderRefundListGetResponse OrderRefundListGet(BBSdk.Request.OrderRefundListGetRequest request, int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        public BBSdk.Response.OrderStatusGetResponse OrderStatusGet(BBSdk.Request.OrderStatusGetRequest request, int shopId)
        {
            DefaultBBClientExtend client = DefaultBBClientExtendFactory.GetBBClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }
    }
}
