/*
 * Passes item and order requests from the DangDangSDK on to the API for one shop at a time. Each
 * method gets a client for the given shop id from DefaultDDClientExtendFactory, runs the caller's
 * request through ExecuteWithRetryTime and returns the SDK response unchanged. No state is kept
 * between calls, so the methods can be called in any order.
 */
using DangDangSDK;
using DangDangSDK.Request.Order;
using DangDangSDK.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.ToolServer.DD;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.DD
{
    /// <summary>
    /// Has no fields, so each call depends only on its request and shop id.
    /// </summary>
    class DDOrderService : IAPIDDOrderService, IServiceBase
    {
        /// <summary>
        /// 获取商品信息
        /// </summary>
        public DangDangSDK.Response.Item.ItemGetResponse ItemGet(DangDangSDK.Request.Item.ItemGetRequest request
            , int shopId)
        {
            // Every method follows the same two steps: resolve the client for the shop, then
            // execute with retries. A new API call needs only another method of this shape with
            // its own request and response types.
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 订单详细信息接口获取指定订单的详细信息
        /// </summary>
        public OrderDetailsGetResponse OrderDetailsGet(OrderDetailsGetRequest request
            , int shopId)
        {
            // The one-argument ExecuteWithRetryTime used here leaves the auth code and retry
            // handling to the client's three-argument overload.
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 订单订单发货确认接口
        /// </summary>
        public OrderGoodsSendResponse OrderGoodsSend(OrderGoodsSendRequest request
            , int shopId)
        {
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 订单合并发货确认接口
        /// </summary>
        public OrderGoodsDdsendResponse OrderGoodsDdsend(OrderGoodsDdsendRequest request
            , int shopId)
        {
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 订单列表查询接口
        /// </summary>
        public OrdersListGetResponse OrdersListGet(OrdersListGetRequest request
            , int shopId)
        {
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 订单物流信息查询
        /// </summary>
        public OrdersShippingInfoGetResponse OrdersShippingInfoGet(OrdersShippingInfoGetRequest request
            , int shopId)
        {
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }

        /// <summary>
        /// 订单内容解密
        /// </summary>
        public OrdersContentDecryptResponse OrdersContentDecrypt(OrdersContentDecryptRequest request
            , int shopId)
        {
            DefaultDDClientExtend client = DefaultDDClientExtendFactory.GetDDClient(shopId);
            return client.ExecuteWithRetryTime(request);
        }
    }
}
