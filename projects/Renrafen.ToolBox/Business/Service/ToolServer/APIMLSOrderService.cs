using MLSSdk;
using MLSSdk.Request.Order;
using MLSSdk.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.ToolServer.MLS;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MLS
{
    /// <summary>
    /// 美丽说订单接口服务：以网店的授权码调用美丽说接口（MLSSdk 的客户端，地址 MLSAppInfo.MLS_REST_URL）；
    /// 网店不存在或不是美丽说网店（Sysid 15）时记日志并返回 null，调用方都按调用失败处理
    /// </summary>
    class APIMLSOrderService : IAPIMLSOrderService, IServiceBase
    {
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public OrderListGetResponse GetOrderList(OrderListGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ItemGetResponse GetItem(ItemGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        public ShopGetResponse GetShop(ShopGetRequest request, int shopId)
        {
            return Execute(request, shopId);
        }

        private static T Execute<T>(MRequest<T> request, int shopId) where T : MResponse, new()
        {
            DbEntity.Sys_shop shop = shopId > 0 ? ObjectGetter.GetDao<IShopSetDao>().GetShopById(shopId) : null;
            if (shop == null || shop.Sysid != 15)
            {
                Log.WriteLog("美丽说接口" + request.GetApiName() + "调用失败：网店" + shopId + "不是美丽说网店");
                return null;
            }
            string token = string.IsNullOrEmpty(shop.Authcode) ? string.Empty : RijndaelCrypt.DecryptTo(shop.Authcode);
            return new DefaultMLSClient(MLSAppInfo.MLS_REST_URL, MLSAppInfo.MLSAppKey).Execute(request, token);
        }
    }
}
