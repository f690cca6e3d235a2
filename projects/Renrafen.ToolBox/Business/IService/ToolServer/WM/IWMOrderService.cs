/*
 * Declares order calls on TaltaRen.Request.Order and TaltaRen.Response.Order types. Every method
 * takes a request and an int shopId and returns the response type named after it.
 */
using Renrafen.ToolBox.Model;
using TaltaRen.Request.Order;
using TaltaRen.Response.Order;
namespace Renrafen.ToolBox.Business.IService.ToolServer.WM
{
    internal interface IWMOrderService : Common.IServiceBase
    {
        #region 订单发货

        /// <summary>
        /// 5.9.1.  发货回传新增信息
        /// 订单回传物流信息、订单发货。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);

        #endregion

        /// <summary>
        /// 获取交易的订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 5.9.3.  获取交易订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);

        /// <summary>
        /// Memo update takes an OrderMemoUpdateRequest, unlike the read-style calls around it.
        /// </summary>
        OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId);

        /// <summary>
        /// The method is named OrderFullInfoGet but uses the paging request and response types,
        /// while OrderFullInfoGetHighly below uses the Highly types. Callers choose by the request
        /// they build.
        /// </summary>
        OrderFullInfoGetPagingResponse OrderFullInfoGet(OrderFullInfoGetPagingRequest request, int shopId);

        OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(OrderFullInfoGetHighlyRequest request, int shopId);

        OrderSpuGetResponse OrderSpuGet(OrderSpuGetRequest request, int shopId);
    }
}
