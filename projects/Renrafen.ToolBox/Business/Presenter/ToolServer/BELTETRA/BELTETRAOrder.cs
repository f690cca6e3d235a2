using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IWrapper;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Business.BLL.ToolServer.BELTETRA;
using Renrafen.ToolBox.Business.IService.ToolServer.BELTETRA;
using Renrafen.ToolBox.Business.BLL.SysCenter;
using Renrafen.ToolBox.Business.IService.Sys;
using BELTETRA.Api.Request;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.BELTETRA
{
    /// <summary>
    /// Forwards order and product calls to ICCTOrderService with the shop id, adding no logic of
    /// its own.
    /// </summary>
    public class BELTETRAOrder : ICCTOrder
    {
        ICCTOrderService _service = null;
        public BELTETRAOrder(ICCTOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::BELTETRA.Api.Response.OrderDeliveryResponse OrderDeliver(global::BELTETRA.Api.Request.OrderDeliveryRequest request, int shopId)
        {
            // The global:: prefix is needed because this code sits in a namespace ending in .BELTETRA.
            // Without it, BELTETRA.Api would be looked up inside that namespace and fail to resolve.
            return this._service.OrderDeliver(request, shopId);
        }
        /// <summary>
        /// 批量获取已完成订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::BELTETRA.Api.Response.OrdersGetResponse OrderListGet(global::BELTETRA.Api.Request.OrdersGetRequest request, int shopId)
        {
            return this._service.OrderListGet(request, shopId);
        }
        /// <summary>
        /// 根据商品货号获取商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::BELTETRA.Api.Response.ProductSearchListResponse ProductSearchListGet(global::BELTETRA.Api.Request.ProductSearchListRequest request, int shopId)
        {
            return this._service.ProductSearchListGet(request, shopId);
        }
    }
}
