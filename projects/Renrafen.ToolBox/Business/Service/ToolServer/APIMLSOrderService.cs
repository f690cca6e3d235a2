using MLSSdk.Request.Order;
using MLSSdk.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.ToolServer.MLS;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MLS
{
    /// <summary>
    /// 美丽说订单接口服务。程序中没有美丽说的接口客户端，每个调用记日志并按调用失败返回 null
    /// Meilishuo order calls. The program holds no Meilishuo client, so each call is logged and
    /// ends as a failed call (null), which every caller already handles.
    /// </summary>
    class APIMLSOrderService : IAPIMLSOrderService, IServiceBase
    {
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return Fail<OrderDeliverResponse>("OrderDeliver", shopId);
        }

        public OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId)
        {
            return Fail<OrderDetailGetResponse>("GetOrderDetail", shopId);
        }

        public OrderListGetResponse GetOrderList(OrderListGetRequest request, int shopId)
        {
            return Fail<OrderListGetResponse>("GetOrderList", shopId);
        }

        public ItemGetResponse GetItem(ItemGetRequest request, int shopId)
        {
            return Fail<ItemGetResponse>("GetItem", shopId);
        }

        public ShopGetResponse GetShop(ShopGetRequest request, int shopId)
        {
            return Fail<ShopGetResponse>("GetShop", shopId);
        }

        private static T Fail<T>(string apiName, int shopId) where T : class
        {
            Log.WriteLog("美丽说接口" + apiName + "调用失败：没有美丽说接口客户端（网店" + shopId + "）");
            return null;
        }
    }
}
