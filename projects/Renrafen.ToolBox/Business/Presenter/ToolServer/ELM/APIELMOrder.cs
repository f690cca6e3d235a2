/*
 * Exposes the ELMSDK order, delivery-status, shop-status and refund calls through the internal
 * IAPIELMOrder interface. Each call is delegated to the IAPIELMOrderServer passed to the
 * constructor. Here every method takes shopId first and the request second, and passes them to the
 * server in that same order. Responses come back untouched, and exceptions thrown by the server
 * propagate to the caller.
 */
using Renrafen.ToolBox.Business.BLL.ToolServer.ELM;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.ELM;
using Renrafen.ToolBox.Tool.SysAPI;
using ELMSDK.Request;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.ELM
{
    class APIELMOrder : IAPIELMOrder
    {
        /// <summary>
        /// The class's only state. It is assigned once and never checked for null, so a null server
        /// makes every call throw NullReferenceException.
        /// </summary>
        IAPIELMOrderServer _IAPIELMOrderServer;
        public APIELMOrder(IAPIELMOrderServer IAPIELMOrderServer)
        {
            _IAPIELMOrderServer = IAPIELMOrderServer;
        }

        /// <summary>
        /// 物流配送状态同步
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ELMSDK.Response.LpdspUpdStatusResponse LpdspUpdStatus(int shopId, ELMSDK.Request.LpdspUpdStatusRequest request)
        {
            // The argument order matters when editing: swapping shopId and request here would not
            // match the server's LpdspUpdStatus signature and would fail to compile.
            return _IAPIELMOrderServer.LpdspUpdStatus(shopId, request);
        }
        /// <summary>
        /// 根据订单id获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ELMSDK.Response.OrderDetailResponse OrderDetail(int shopId, ELMSDK.Request.OrderDetailRequest request)
        {
            return _IAPIELMOrderServer.OrderDetail(shopId,request);
        }
        /// <summary>
        /// 根据订单状态获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ELMSDK.Response.OrderListResponse OrderList(int shopId, ELMSDK.Request.OrderListRequest request)
        {
            // The list is returned as the server builds it. Any paging or filtering by status is
            // carried in the request, not applied here.
            return _IAPIELMOrderServer.OrderList(shopId, request);
        }
        /// <summary>
        /// 订单状态推送
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ELMSDK.Response.OrderStatusGetResponse OrderStatusGet(int shopId, ELMSDK.Request.OrderStatusGetRequest request)
        {
            // This method only forwards one request and returns one response. It does not
            // subscribe to anything or wait for anything.
            return _IAPIELMOrderServer.OrderStatusGet(shopId, request);
        }
        /// <summary>
        /// 门店状态变更推送
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ELMSDK.Response.ShopStatusGetResponse ShopStatusGet(int shopId, ELMSDK.Request.ShopStatusGetRequest request)
        {
            return _IAPIELMOrderServer.ShopStatusGet(shopId,request);
        }
        /// <summary>
        /// 获取全额退/部分退订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ELMSDK.Response.OrderPartRefundGetResponse OrderPartRefundGet(int shopId, ELMSDK.Request.OrderPartRefundGetRequest request)
        {
            // Full and partial refunds arrive through this single call and response type. This
            // method does not tell the two apart.
            return _IAPIELMOrderServer.OrderPartRefundGet(shopId, request);
        }
    }
}
