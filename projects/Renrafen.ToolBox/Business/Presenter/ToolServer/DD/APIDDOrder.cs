/*
 * Wraps IAPIDDOrderService behind the internal IAPIDDOrder interface. It covers one item lookup
 * and six order calls: listing, details, two kinds of shipping, shipping information and
 * decrypting order content. Every method forwards its DangDangSDK request together with shopId to
 * the service kept from the constructor and returns the service's response object directly.
 * Nothing is stored between calls, so this class imposes no order on them.
 */
using DangDangSDK.Request.Order;
using Renrafen.ToolBox.Business.BLL.ToolServer.DD;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.DD;
using Renrafen.ToolBox.Business.IService.Sys;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.DD.ToolServer;
using Renrafen.ToolBox.Tool.SysAPI.DD;
using DangDangSDK.Request.Item;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.DD
{
    class APIDDOrder : IAPIDDOrder
    {
        /// <summary>
        /// Held for the object's lifetime. With a null service, every call fails with
        /// NullReferenceException rather than returning an SDK response.
        /// </summary>
        IAPIDDOrderService _service = null;
        public APIDDOrder(IAPIDDOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 获取商品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Item.ItemGetResponse ItemGet(DangDangSDK.Request.Item.ItemGetRequest request, int shopId)
        {
            // ItemGet uses the DangDangSDK.Request.Item namespace while the other six methods use
            // Request.Order, which is why both are imported.
            return this._service.ItemGet(request, shopId);
        }
        /// <summary>
        /// 获取订单详情列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Order.OrderDetailsGetResponse OrderDetailsGet(DangDangSDK.Request.Order.OrderDetailsGetRequest request, int shopId)
        {
            return this._service.OrderDetailsGet(request, shopId);
        }
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Order.OrderGoodsSendResponse OrderGoodsSend(DangDangSDK.Request.Order.OrderGoodsSendRequest request, int shopId)
        {
            return this._service.OrderGoodsSend(request, shopId);
        }
        /// <summary>
        /// 订单发货上门取件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Order.OrderGoodsDdsendResponse OrderGoodsDdsend(DangDangSDK.Request.Order.OrderGoodsDdsendRequest request, int shopId)
        {
            // OrderGoodsDdsend is a separate service call from OrderGoodsSend and has its own
            // request and response types. Choosing between the two is left to the caller.
            return this._service.OrderGoodsDdsend(request, shopId);
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Order.OrdersListGetResponse OrdersListGet(DangDangSDK.Request.Order.OrdersListGetRequest request, int shopId)
        {
            return this._service.OrdersListGet(request, shopId);
        }
        /// <summary>
        /// 获取快递公司
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Order.OrdersShippingInfoGetResponse OrdersShippingInfoGet(DangDangSDK.Request.Order.OrdersShippingInfoGetRequest request, int shopId)
        {
            // Shipping information is returned exactly as the service produces it, with no
            // caching, so every call reaches the service again.
            return this._service.OrdersShippingInfoGet(request, shopId);
        }
        /// <summary>
        /// 解密订单内容
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DangDangSDK.Response.Order.OrdersContentDecryptResponse OrdersContentDecrypt(DangDangSDK.Request.Order.OrdersContentDecryptRequest request, int shopId)
        {
            // The decrypted content is returned in the response as the service produces it. This
            // class neither logs it nor keeps it.
            return this._service.OrdersContentDecrypt(request, shopId);
        }
    }
}
