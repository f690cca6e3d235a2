using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.PELRENIX
{
    /// <summary>
    /// Public contract, unlike the internal ones beside it, so changing a signature affects callers
    /// outside this assembly. It covers shipping, shipping edits, batch shipping, order reads,
    /// refunds, refund confirmation and product search, all per shop.
    /// </summary>
    public interface IFLWOrderService : IServiceBase
    {
        /// <summary>
        /// 发货
        /// </summary>
        /// <returns></returns>
        OrderDeliveryAddResponse OrderDeliver(OrderDeliveryAddRequest request, int shopId);
        /// <summary>
        /// 修改发货
        /// </summary>
        /// <returns></returns>
        OrderDeliveryUpdateResponse OrderDeliverUpdate(OrderDeliveryUpdateRequest request, int shopId);
        /// <summary>
        /// 批量发货订单
        /// </summary>
        /// <returns></returns>
        OrdersDeliveryAddBatchResponse OrdersDeliveryAddBatch(OrdersDeliveryAddBatchRequest request, int shopId);
        /// <summary>
        /// 业务订单_详情信息
        /// </summary>
        /// <returns></returns>
        OrdersDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);
        /// <summary>
        /// 业务订单_列表信息
        /// </summary>
        /// <returns></returns>
        OrdersGetResponse OrderListGet(OrdersGetRequest request, int shopId);
        /// <summary>
        /// 售后_退款列表
        /// </summary>
        /// <returns></returns>
        OrderRefundGetListResponse OrderRefundGetList(OrderRefundGetListRequest request, int shopId);
        /// <summary>
        /// 售后_退款详情
        /// </summary>
        /// <returns></returns>
        OrderRefundGetResponse OrderRefundGet(OrderRefundGetRequest request, int shopId);
        /// <summary>
        /// 商家退款确认
        /// </summary>
        /// <returns></returns>
        OrderRefundSellerConFirmResponse OrderRefundSellerConFirm(OrderRefundSellerConFirmRequest request, int shopId);
        /// <summary>
        /// 平台商品列表查询
        /// </summary>
        /// <returns></returns>
        ProductSearchListResponse ProductSearchListGet(ProductSearchListRequest request, int shopId);
    }
}
