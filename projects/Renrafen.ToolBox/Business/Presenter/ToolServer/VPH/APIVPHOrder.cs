/*
 * Forwards delivery and product calls, each with a shopId, to IAPIVPHOrderService. The requests
 * are the argument classes of the vipapis service helpers.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.ToolServer.VPH;
using vipapis.product;
using vipapis.delivery;
namespace Renrafen.ToolBox.Business.Presenter.ToolServer.VPH
{
    class APIVPHOrder : IAPIVPHOrder
    {
        private IAPIVPHOrderService _service=null;
        public APIVPHOrder(IAPIVPHOrderService service)
        {
            _service=service;
        }
        public GetOrderListResponse GetOrderList(vipapis.delivery.DvdDeliveryServiceHelper.getOrderList_args request, int shopId)
        {
            return _service.GetOrderList(request, shopId);
        }

        /// <summary>
        /// Despite its name, it takes getOrderDetail_args and returns GetOrderDetailResponse,
        /// matching the service method of the same name.
        /// </summary>
        public GetOrderDetailResponse GetOrderListByCode(vipapis.delivery.DvdDeliveryServiceHelper.getOrderDetail_args request, int shopId)
        {
            return _service.GetOrderListByCode(request,shopId);
        }

        /// <summary>
        /// Returns the ShipResult as given, so callers must read the shipping outcome from it.
        /// </summary>
        public ShipResult Ship(vipapis.delivery.DvdDeliveryServiceHelper.ship_args request, int shopId)
        {
            return _service.Ship(request,shopId);
        }

        public MultiGetProductSkuResponse GetProductSku(vipapis.product.VendorProductServiceHelper.multiGetProductSkuInfo_args request, int shopId)
        {
            return _service.GetProductSku(request,shopId);
        }
    }
}
