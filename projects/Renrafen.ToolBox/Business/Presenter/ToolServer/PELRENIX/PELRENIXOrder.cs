/*
 * Implements the IFLWOrder interface over IFLWOrderService using Pelrenix.Api request and response
 * types. It covers delivery, delivery updates, batch delivery creation, order details and lists,
 * refund handling and product search. Each of the nine methods forwards its request and shopId
 * unchanged to the service captured by the constructor and returns that service's response
 * directly. The class keeps no other state and adds no checks, so argument validation, error
 * reporting and any order of calls the platform needs are left to the service and the caller.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IWrapper;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Business.IService.Sys;
using Renrafen.ToolBox.Business.BLL.SysCenter;
using Renrafen.ToolBox.Business.BLL.ToolServer.PELRENIX;
using Renrafen.ToolBox.Business.IService.ToolServer.PELRENIX;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.PELRENIX
{
    public class PELRENIXOrder : IFLWOrder
    {
        /// <summary>
        /// Assigned once in the constructor and used by every method. A null service surfaces as
        /// NullReferenceException on the first call.
        /// </summary>
        IFLWOrderService _service = null;
        public PELRENIXOrder(IFLWOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrderDeliveryAddResponse OrderDeliver(Pelrenix.Api.Request.OrderDeliveryAddRequest request, int shopId)
        {
            // Pelrenix.Api is written out in full at each use because the file has no using
            // directive for it. Names are case-sensitive, so the enclosing PELRENIX namespace does
            // not shadow Pelrenix and global:: is not needed.
            return this._service.OrderDeliver(request, shopId);
        }
        /// <summary>
        /// 订单物流信息更新接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrderDeliveryUpdateResponse OrderDeliverUpdate(Pelrenix.Api.Request.OrderDeliveryUpdateRequest request, int shopId)
        {
            // Updating delivery information is a separate service call from OrderDeliver. Neither
            // calls the other here.
            return this._service.OrderDeliverUpdate(request, shopId);
        }
        /// <summary>
        /// 新增物流订单（创建物流信息）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrdersDeliveryAddBatchResponse OrdersDeliveryAddBatch(Pelrenix.Api.Request.OrdersDeliveryAddBatchRequest request, int shopId)
        {
            // The batch call and OrderDeliver are separate service calls with different request
            // types, and neither invokes the other. Per-item outcomes are whatever the batch
            // response carries.
            return this._service.OrdersDeliveryAddBatch(request, shopId);
        }
        /// <summary>
        /// 批量获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrdersDetailGetResponse OrderDetailGet(Pelrenix.Api.Request.OrderDetailGetRequest request, int shopId)
        {
            // OrderDetailGet takes an OrderDetailGetRequest but returns an
            // OrdersDetailGetResponse. Note the plural in the response type name when matching
            // types.
            return this._service.OrderDetailGet(request, shopId);
        }
        /// <summary>
        /// 批量获取已完成订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrdersGetResponse OrderListGet(Pelrenix.Api.Request.OrdersGetRequest request, int shopId)
        {
            return this._service.OrderListGet(request, shopId);
        }
        /// <summary>
        /// 获取待商家处理的退款售后列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrderRefundGetListResponse OrderRefundGetList(Pelrenix.Api.Request.OrderRefundGetListRequest request, int shopId)
        {
            // The refund list comes back as the service returns it. Fetching each item's details
            // through OrderRefundGet is left to the caller.
            return this._service.OrderRefundGetList(request, shopId);
        }
        /// <summary>
        /// 获取退款售后详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.OrderRefundGetResponse OrderRefundGet(Pelrenix.Api.Request.OrderRefundGetRequest request, int shopId)
        {
            return this._service.OrderRefundGet(request, shopId);
        }
        /// <summary>
        /// 卖家同意退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public  Pelrenix.Api.Response.OrderRefundSellerConFirmResponse OrderRefundSellerConFirm(Pelrenix.Api.Request.OrderRefundSellerConFirmRequest request, int shopId)
        {
            // Agreeing to a refund changes state and is forwarded once with no retry, so repeating
            // it is the caller's decision.
            return this._service.OrderRefundSellerConFirm(request, shopId);
        }
        /// <summary>
        /// 根据商品货号获取商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Pelrenix.Api.Response.ProductSearchListResponse ProductSearchListGet(Pelrenix.Api.Request.ProductSearchListRequest request, int shopId)
        {
            // Product search by item number uses the same forwarding as the order calls, so a
            // missing product shows only in the response.
            return this._service.ProductSearchListGet(request, shopId);
        }
    }
}
