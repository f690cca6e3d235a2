/*
 * Declares logistics helpers: checking whether an address is reachable, reading and cancelling Wlb
 * orders, and reading or adding delivery templates. Each takes a request and a shopId.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// WlbTemplateGet and WlbTemplateAdd carry a Wlb prefix but use the DeliveryTemplate request
    /// and response types, so look them up under those type names.
    /// </summary>
    interface IAPITaobaoWuliuService : IServiceBase
    {
        /// <summary>
        /// 判断地址有效性
        /// </summary>
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId);

        /// <summary>
        /// 查询物流宝订单
        /// </summary>
        WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId);

        /// <summary>
        /// 物流宝订单取消
        /// </summary>
        WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId);

        /// <summary>
        /// 查询运费模板列表
        /// </summary>
        DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId);

        /// <summary>
        /// 新增运费模板
        /// </summary>
        DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId);
    }
}
