using Zhe800Sdk.Response.Order;
using Zhe800Sdk.Request.Order;
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.Business.IService.ToolServer.Zhe800
{
    /// <summary>
    /// 折800API服务接口
    /// </summary>
    public interface IZhe800OrderService : Common.IServiceBase
    {
        #region 卖出的商品发货

        /// <summary>
        /// 卖出的商品发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);

        #endregion

        #region 获取单笔交易的详细信息

        /// <summary>
        /// 获取单笔交易的详细信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);

        #endregion

        #region 获取交易订单列表

        /// <summary>
        /// 获取交易订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);

        #endregion
    }
}
