using Renrafen.ToolBox.Common;
using TaltaRen.Request.Order;
using TaltaRen.Response.Order;

namespace Renrafen.ToolBox.Business.IService.ToolServer.MD
{
    /// <summary>
    /// Contract for shipping, order reads, memo updates and SPU lookups, each per shop. Three
    /// list-style reads are offered: OrderListGet, the paged OrderFullInfoGet, and
    /// OrderFullInfoGetHighly. Each takes its own request type, so the three are not
    /// interchangeable. OrderMemoUpdate writes to the order, while the other members only read or
    /// ship.
    /// </summary>
    internal interface IMDOrderService : IServiceBase
    {
        /// <summary>
        /// 尺码助手-订单发货接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);
        /// <summary>
        /// 尺码助手-买家订单查询-订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);
        /// <summary>
        /// 尺码助手-买家订单查询-订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);
        /// <summary>
        /// 尺码助手-订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId);

        /// <summary>
        /// 尺码助手-订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderFullInfoGetPagingResponse OrderFullInfoGet(OrderFullInfoGetPagingRequest request, int shopId);

        /// <summary>
        /// 订单高频查询接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        OrderFullInfoGetHighlyResponse OrderFullInfoGetHighly(OrderFullInfoGetHighlyRequest request, int shopId);

        /// <summary>
        /// 订单按SPU类型获取
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        OrderSpuGetResponse OrderSpuGet(OrderSpuGetRequest request, int shopId);
    }
}
