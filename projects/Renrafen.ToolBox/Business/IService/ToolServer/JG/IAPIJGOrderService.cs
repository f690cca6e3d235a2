using Renrafen.ToolBox.Common;
using ZALLEFEN.request;
using ZALLEFEN.Response;

namespace Renrafen.ToolBox.Business.IService.ToolServer.JG
{
  /// <summary>
    /// 接口注册/配置
    /// </summary>
    internal interface IAPIJGOrderService : IServiceBase
    {
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderSendResponse SendGood(OrderSendRequest request, int shopId);


        /// <summary>
        /// Although the name reads as a single get, it takes the list request and returns the list
        /// response.
        /// </summary>
        OrderListResponse OrderGet(OrderListRequest request, int shopId);


    }
}
