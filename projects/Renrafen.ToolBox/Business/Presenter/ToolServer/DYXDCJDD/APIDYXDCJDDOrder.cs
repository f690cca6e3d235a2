/*
 * Forwards the JALDATRO SDK's IOP order and waybill calls, plus one logistics-company lookup, from
 * the internal IAPIDYXDCJDDOrder interface to IAPIDYXDCJDDOrderService. Each method passes the
 * request and shopId through unchanged and returns whatever response the service builds. The class
 * holds only that service reference and does no validation, so a null request reaches the service
 * as null.
 */
using JALDATRO.Request.IOP;
using Renrafen.ToolBox.Business.BLL.ToolServer.DYXDCJDD;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.DYXDCJDD;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.DYXDCJDD
{
    class APIDYXDCJDDOrder : IAPIDYXDCJDDOrder
    {
        /// <summary>
        /// Supplied once through the constructor. No method replaces it.
        /// </summary>
        IAPIDYXDCJDDOrderService _service = null;
        public APIDYXDCJDDOrder(IAPIDYXDCJDDOrderService service)
        {
            this._service = service;
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopOrderListResponse IopOrderList(JALDATRO.Request.IOP.IopOrderListRequest request, int shopId)
        {
            // IopOrderList and IopOrderInfo are independent calls here. Any list-then-detail
            // sequence is up to the caller, because this class keeps no order ids between calls.
            return _service.IopOrderList(request, shopId);
        }
        /// <summary>
        /// 订单详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopOrderInfoResponse IopOrderInfo(JALDATRO.Request.IOP.IopOrderInfoRequest request, int shopId)
        {
            return _service.IopOrderInfo(request, shopId);
        }
        /// <summary>
        /// 获取菜鸟面单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopWaybillGetResponse IopWaybillGet(JALDATRO.Request.IOP.IopWaybillGetRequest request, int shopId)
        {
            // Waybill data comes back inside the IopWaybillGetResponse as the service returns it.
            // Nothing is stored here for the later cancel, return or update calls.
            return _service.IopWaybillGet(request, shopId);
        }
        /// <summary>
        /// 订单取消
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopWaybillCancelResponse IopWaybillCancel(JALDATRO.Request.IOP.IopWaybillCancelRequest request, int shopId)
        {
            // This calls the service's IopWaybillCancel with an IopWaybillCancelRequest. What gets
            // cancelled is set by that request and by the service, not by this class.
            return _service.IopWaybillCancel(request, shopId);
        }
        /// <summary>
        /// 订单处方药快递发货方式申请退回
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopWaybillReturnResponse IopWaybillReturn(JALDATRO.Request.IOP.IopWaybillReturnRequest request, int shopId)
        {
            return _service.IopWaybillReturn(request, shopId);
        }
        /// <summary>
        /// 修改快递物流面单脱敏信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.IOP.IopWaybillUpdateResponse IopWaybillUpdate(JALDATRO.Request.IOP.IopWaybillUpdateRequest request, int shopId)
        {
            // Like IopWaybillReturn, this takes the request plus shopId and returns the matching
            // IOP response, changing neither.
            return _service.IopWaybillUpdate(request, shopId);
        }
        /// <summary>
        /// 获取物流公司列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public JALDATRO.Response.OrderLogisticsCompanyListResponse LogCompanyList(JALDATRO.Request.OrderLogisticsCompanyListRequest request, int shopId)
        {
            // Reuses the non-IOP OrderLogisticsCompanyList types from JALDATRO, the same ones
            // APIDYXDOrder uses.
            return _service.LogCompanyList(request, shopId);
        }
    }
}
