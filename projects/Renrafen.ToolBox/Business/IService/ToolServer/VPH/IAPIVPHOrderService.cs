using vipapis.delivery;
using vipapis.product;
using Renrafen.ToolBox.Model;

namespace Renrafen.ToolBox.Business.IService.ToolServer.VPH
{
    /// <summary>
    /// Vipshop delivery and product calls; requests are the generated *_args types from the service
    /// helpers.
    /// </summary>
    internal interface IAPIVPHOrderService : Common.IServiceBase
    {
        #region 获取订单批次

        /// <summary>
        /// 获取订单批次
        /// </summary>
        /// <returns></returns>
        GetOrderListResponse GetOrderList(DvdDeliveryServiceHelper.getOrderList_args request, int shopId);

        #endregion

        #region 订单详情

        /// <summary>
        /// 订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        GetOrderDetailResponse GetOrderListByCode(DvdDeliveryServiceHelper.getOrderDetail_args request, int shopId);

        #endregion

        #region 订单发货

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShipResult Ship(DvdDeliveryServiceHelper.ship_args request, int shopId);

        #endregion

        #region 通过skuID获取商品sku信息

        /// <summary>
        /// 通过skuID获取商品sku信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        MultiGetProductSkuResponse GetProductSku(VendorProductServiceHelper.multiGetProductSkuInfo_args request, int shopId);

        #endregion
    }
}
