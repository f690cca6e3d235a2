/*
 * Exposes one sales channel's order service through the IBBOrder interface. Each of the eight
 * methods hands its BBSdk request and shopId unchanged to the IBBOrderService given to the
 * constructor, then returns that service's response object as it is. The only state is that
 * service reference, so no call depends on an earlier one. Nothing here validates, catches or
 * converts anything, so exceptions and error responses from the service reach the caller
 * unchanged.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IWrapper;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Business.BLL.ToolServer.BB;
using Renrafen.ToolBox.Business.IService.ToolServer.BB;
using Renrafen.ToolBox.Business.BLL.SysCenter;
using Renrafen.ToolBox.Business.IService.Sys;
using BBSdk.Request.Order;
using BBSdk.Request;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.BB
{
    public class BBOrder : IBBOrder
    {
        /// <summary>
        /// Set once by the constructor and never reassigned. If the constructor received null,
        /// every method below throws NullReferenceException when it makes its call.
        /// </summary>
        IBBOrderService _service = null;
        public BBOrder(IBBOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.Order.OrderDeliverResponse OrderDeliver(BBSdk.Request.Order.OrderDeliverRequest request, int shopId)
        {
            // shopId travels next to the request rather than inside it, so choosing the shop is
            // left entirely to the service. This wrapper never reads either argument.
            return this._service.OrderDeliver(request, shopId);
        }
        /// <summary>
        /// 批量获取已完成订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.Order.OrderListGetResponse OrderListGet(BBSdk.Request.Order.OrderListGetRequest request, int shopId)
        {
            // This returns the service's OrderListGetResponse directly, so an empty or failed
            // result is whatever that response object holds.
            return this._service.OrderListGet(request, shopId);
        }
        /// <summary>
        /// 订单详情接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.Order.OrderDetailGetResponse OrderDetailGet(BBSdk.Request.Order.OrderDetailGetRequest request, int shopId)
        {
            return this._service.OrderDetailGet(request,shopId);
        }
        /// <summary>
        /// 批量获取订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.OrderBatchGetResponse OrderBatchGet(BBSdk.Request.OrderBactchGetRequest request, int shopId)
        {
           // The request type is spelled OrderBactchGetRequest and sits in BBSdk.Request, not
           // BBSdk.Request.Order like the first three calls. The response also comes from
           // BBSdk.Response, which is why both namespaces are used here.
           return  this._service.OrderBatchGet(request,shopId);
        }
        /// <summary>
        /// 订单重复发货换货接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.OrderDeliverChangeReshipResponse OrderDeliverChangeReship(BBSdk.Request.OrderDeliverChangeReshipRequest request, int shopId)
        {
            // This forwards a single OrderDeliverChangeReshipRequest and has no retry of its own,
            // so a repeated call sends a second request to the service.
            return this._service.OrderDeliverChangeReship(request, shopId);
        }
        /// <summary>
        /// 获取退货详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.OrderRefundGetResponse OrderRefundGet(BBSdk.Request.OrderRefundGetRequest request, int shopId)
        {
            return this._service.OrderRefundGet(request, shopId);
        }

        /// <summary>
        /// 获取退货列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.OrderRefundListGetResponse OrderRefundListGet(BBSdk.Request.OrderRefundListGetRequest request, int shopId)
        {
            return this._service.OrderRefundListGet(request, shopId);
        }
        /// <summary>
        /// 订单状态修改
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BBSdk.Response.OrderStatusGetResponse OrderStatusGet(BBSdk.Request.OrderStatusGetRequest request, int shopId)
        {
           // This calls the service's OrderStatusGet with an OrderStatusGetRequest and returns an
           // OrderStatusGetResponse. Any reading or changing of status happens inside the service,
           // not here.
           return this._service.OrderStatusGet(request, shopId);
        }
    }
}
