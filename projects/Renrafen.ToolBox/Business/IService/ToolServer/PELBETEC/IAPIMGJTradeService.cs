using NORDANEX.Request.Order;
using NORDANEX.Response.Order;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.PELBETEC
{
    /// <summary>
    /// 接口注册/配置
    /// </summary>
    internal interface IAPIMGJTradeService : IServiceBase
    {

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);

        /// <summary>
        /// 订单详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId);

        /// <summary>
        /// 订单列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderListGetResponse GetOrderList(OrderListGetRequest request, int shopId);

        /// <summary>
        /// 商品详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemGetResponse GetItem(ItemGetRequest request, int shopId);

        /// <summary>
        /// 店铺详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ShopGetResponse GetShop(ShopGetRequest request, int shopId);
    }
}
