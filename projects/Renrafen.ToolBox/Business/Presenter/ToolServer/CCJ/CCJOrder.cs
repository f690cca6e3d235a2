/*
 * Adapts ICCJOrderService to the ICCJOrder interface for the delivery, order-list and
 * product-search calls. Each of the three methods forwards its CCJ.Api request and shopId to the
 * service supplied to the constructor and returns the response untouched.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IWrapper;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Business.BLL.ToolServer.CCJ;
using Renrafen.ToolBox.Business.IService.ToolServer.CCJ;
using Renrafen.ToolBox.Business.BLL.SysCenter;
using Renrafen.ToolBox.Business.IService.Sys;
using CCJ.Api.Request;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.CCJ
{
    public class CCJOrder : ICCJOrder
    {
        /// <summary>
        /// Never reassigned after construction, and never checked for null.
        /// </summary>
        ICCJOrderService _service = null;
        public CCJOrder(ICCJOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::CCJ.Api.Response.OrderDeliveryResponse OrderDeliver(global::CCJ.Api.Request.OrderDeliveryRequest request, int shopId)
        {
            // global:: makes CCJ.Api resolve from the root namespace. Inside this namespace, a
            // bare CCJ would bind to Renrafen.ToolBox.Business.Presenter.ToolServer.CCJ, and .Api
            // would then fail to resolve.
            return this._service.OrderDeliver(request, shopId);
        }
        /// <summary>
        /// 批量获取已完成订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::CCJ.Api.Response.OrdersGetResponse OrderListGet(global::CCJ.Api.Request.OrdersGetRequest request, int shopId)
        {
            return this._service.OrderListGet(request, shopId);
        }
        /// <summary>
        /// 根据商品货号获取商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::CCJ.Api.Response.ProductSearchListResponse ProductSearchListGet(global::CCJ.Api.Request.ProductSearchListRequest request, int shopId)
        {
            return this._service.ProductSearchListGet(request, shopId);
        }
    }
}
