/*
 * Passes SelveFen order and product calls from the presenter layer to an IAPIVDianOrderService and
 * adds no logic of its own, so any validation, shop lookup or error handling has to happen in that
 * service.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.ToolServer.SelveFen;
using PelleVio.Response.Order;
using PelleVio.Request.Order;
using PelleVio.Response.Product;
using PelleVio.Request.Product;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.SelveFen
{
    /// <summary>
    /// Presenter adapter for SelveFen order and product calls. It forwards each request and shopId to
    /// the service and returns its response unchanged.
    /// </summary>
    class APIVDianOrder : IAPIVDianOrder
    {
        /// <summary>
        /// Set once by the constructor and read by every method. No method checks it for null, so a
        /// null service fails only at the first forwarded call, with a NullReferenceException.
        /// </summary>
        private IAPIVDianOrderService _service = null;
        public APIVDianOrder(IAPIVDianOrderService service)
        {
            _service = service;
        }
        /// <summary>
        /// The shopId is passed through untouched alongside the request, as in every method of this
        /// class.
        /// </summary>
        public VOrderDeliverResponse DeliverOrder(VOrderDeliverRequest request, int shopId)
        {
            return _service.DeliverOrder(request, shopId);
        } 
  
        public VOrderExpressModifyResponse ModifyOrderExpress(VOrderExpressModifyRequest request, int shopId)
        {
            return _service.ModifyOrderExpress(request, shopId);
        }

        public VOrderGetResponse GetOrderDetail(VOrderGetRequest request, int shopId)
        {
            return _service.GetOrderDetail(request, shopId);
        }

        public VorderList1Response GetOrderList(VOrderList1Request request, int shopId)
        {
            return _service.GetOrderList(request, shopId);
        }

        public VOrderPriceModifyResponse ModifyOrderPrice(VOrderPriceModifyRequest request, int shopId)
        {
            return _service.ModifyOrderPrice(request, shopId);
        }

        public VOrderRefundResponse RefundOrder(VOrderRefundRequest request, int shopId)
        {
            return _service.RefundOrder(request,shopId);
        }

        /// <summary>
        /// Unlike the other methods here, this one uses the product request and response types, and
        /// it keeps the service's method name VGetProductItem as it is.
        /// </summary>
        public VGetProductItemResponse VGetProductItem(VGetProductItemRequest request, int shopId)
        {
            return _service.VGetProductItem(request,shopId);
        }
    }
}
