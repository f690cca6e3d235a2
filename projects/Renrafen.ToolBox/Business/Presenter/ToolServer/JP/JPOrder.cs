/*
 * Exposes order, after-sale, goods, inventory and unid calls for a shop. Each call passes its
 * request and shop id straight to one injected service and returns that service's response as it
 * is. The class keeps no state except the service reference set in its constructor. It adds no
 * checks, conversion or error handling and needs no particular call order, so any exception from
 * the service reaches the caller unchanged.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.JP;
using Renrafen.ToolBox.Tool.SysAPI;
using CaldeRel.Request;
using CaldeRel.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.JP
{
    public class JPOrder : IJPOrder
    {
        /// <summary>
        /// Only the constructor assigns this field, and the null initializer is overwritten before
        /// any method can run.
        /// </summary>
        private IJPOrderService _service = null;
        /// <summary>
        /// The service must not be null: it is stored as given, so a null argument surfaces only at
        /// the first forwarded call, as a NullReferenceException.
        /// </summary>
        public JPOrder(IJPOrderService service)
        {
            this._service = service;
        }

        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return _service.OrderDeliver(request,shopId);
        }

        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            return _service.OrderListGet(request,shopId);
        }

        public OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            return _service.OrderDetailGet(request, shopId);
        }

        public AfterSaleDetailGetResponse AfterSaleDetailGet(AfterSaleDetailGetRequest request, int shopId)
        {
            return _service.AfterSaleDetailGet(request, shopId);
        }

        public AfterSaleListGetResponse AfterSaleListGet(AfterSaleListGetRequest request, int shopId)
        {
            return _service.AfterSaleListGet(request, shopId);
        }

        public GoodsAndSkuInfoResponse GoodsAndSkuInfo(GoodsAndSkuInfoRequest request, int shopId)
        {
            return _service.GoodsAndSkuInfo(request, shopId);
        }

        public GoodsInventoryResponse GoodsInventory(GoodsInventoryRequest request, int shopId)
        {
            return _service.GoodsInventory(request, shopId);
        }

        public GoodsInventoryUpdateResponse GoodsInventoryUpdate(GoodsInventoryUpdateRequest request, int shopId)
        {
            return _service.GoodsInventoryUpdate(request, shopId);
        }

        public GoodsListGetResponse GoodsListGet(GoodsListGetRequest request, int shopId)
        {
            return _service.GoodsListGet(request, shopId);
        }

        public UnidGetResponse UnidGet(UnidGetRequest request, int shopId)
        {
            return _service.UnidGet(request, shopId);
        }

    }
}
