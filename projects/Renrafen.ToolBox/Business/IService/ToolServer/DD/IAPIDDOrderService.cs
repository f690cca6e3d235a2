/*
 * Service contract for DangDang item and order calls. Each method takes an SDK request with the
 * shop id and returns the matching SDK response.
 */
using Renrafen.ToolBox.Common;
using DangDangSDK.Request.Item;
using DangDangSDK.Response.Item;
using DangDangSDK.Request.Order;
using DangDangSDK.Response.Order;

namespace Renrafen.ToolBox.Business.IService.ToolServer.DD
{
    /// <summary>
    /// 当当订单服务接口
    /// </summary>
    interface IAPIDDOrderService : IServiceBase
    {
        ItemGetResponse ItemGet(ItemGetRequest request, int shopId);

        OrderDetailsGetResponse OrderDetailsGet(OrderDetailsGetRequest request, int shopId);

        /// <summary>
        /// The two send calls use separate request types: OrderGoodsSend and OrderGoodsDdsend.
        /// </summary>
        OrderGoodsSendResponse OrderGoodsSend(OrderGoodsSendRequest request, int shopId);

        OrderGoodsDdsendResponse OrderGoodsDdsend(OrderGoodsDdsendRequest request, int shopId);

        OrdersListGetResponse OrdersListGet(OrdersListGetRequest request, int shopId);

        OrdersShippingInfoGetResponse OrdersShippingInfoGet(OrdersShippingInfoGetRequest request, int shopId);

        /// <summary>
        /// Decrypts order content through the SDK for the given shop.
        /// </summary>
        OrdersContentDecryptResponse OrdersContentDecrypt(OrdersContentDecryptRequest request, int shopId);
    }
}
