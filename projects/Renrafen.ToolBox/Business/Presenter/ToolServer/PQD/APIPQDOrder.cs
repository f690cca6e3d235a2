/*
 * Forwards the PQDSDK SendGood and OrderGet calls to an injected IAPIPQDOrderService, passing the
 * request and shopId through and returning its response unchanged.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.ToolServer.PQD;
using PQDSDK;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.PQD { 
    internal class APIPQDOrder: IAPIPQDOrder
    {
        /// <summary>
        /// Assigned once in the constructor. Null is not rejected here, so a null service shows up
        /// only on the first call.
        /// </summary>
        private IAPIPQDOrderService _service = null;
        public APIPQDOrder(IAPIPQDOrderService service)
        {
            _service = service;
        }

        public SendGoodResponse SendGood(SendGoodRequest request, int shopId)
        {
            return _service.SendGood(request, shopId);
        }

        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            return _service.OrderGet(request, shopId);
        }
    }
}
