/*
 * Exposes the OBLALIA fds order, order-list, role and waybill calls through IAPIPDDCJDDOrder by
 * passing each one to an injected IAPIPDDCJDDOrderService. Every method hands over its request and
 * shopId unchanged and returns the service's response as is. All behaviour beyond forwarding
 * belongs to the service.
 */
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using OBLALIA.Response.fds;
using OBLALIA.Request.fds;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.PDD { 
    internal class APIPDDCJDDOrder: IAPIPDDCJDDOrder
    {
        /// <summary>
        /// Set only by the constructor, which replaces the null initializer at once. The
        /// constructor does not check its argument, so with a null service every method below
        /// throws NullReferenceException when called.
        /// </summary>
        private IAPIPDDCJDDOrderService _service = null;
        public APIPDDCJDDOrder(IAPIPDDCJDDOrderService service)
        {
            _service = service;
        }

        /// <summary>
        /// This method has no try/catch, so exceptions from the service reach the caller unchanged;
        /// the methods below work the same way.
        /// </summary>
        public FdsOrderGetResponse FdsOrderGet(FdsOrderGetRequest request, int shopId)
        {
            return _service.FdsOrderGet(request, shopId);
        }

        //  订单列表
        public FdsOrderListGetResponse FdsOrderListGet(FdsOrderListGetRequest request, int shopId)
        {
            return _service.FdsOrderListGet(request, shopId);
        }

        //  根据类型及城市获取骑手信息
        public FdsRoleGetResponse FdsRoleGet(FdsRoleGetRequest request, int shopId)
        {
            return _service.FdsRoleGet(request, shopId);
        }

        //  运单取消
        public FdsWaybillCancelResponse FdsWaybillCancel(FdsWaybillCancelRequest request, int shopId)
        {
            return _service.FdsWaybillCancel(request, shopId);
        }

        //  运单信息查询
        public FdsWaybillGetResponse FdsWaybillGet(FdsWaybillGetRequest request, int shopId)
        {
            return _service.FdsWaybillGet(request, shopId);
        }

        //  骑手申请配送或返回骑手无法配送
        public FdsWaybillReturnResponse FdsWaybillReturn(FdsWaybillReturnRequest request, int shopId)
        {
            return _service.FdsWaybillReturn(request, shopId);
        }
    }
}
