/*
 * Sends older logistics (Wlb) and delivery-template requests to the Taobao open platform for a
 * given shop. Each method gets a client from DefaultTopClientExtendFactory.GetTopClient(shopId)
 * and returns what ExecuteWithRetry produces. No method inspects the response or keeps state
 * between calls, so they can be called in any order.
 */
using Top.Api.Request;
using Top.Api.Response;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝API服务实现
    /// 用于创建服务实例，并返回相关数据
    /// </summary>
    class APITaobaoWuliuService : IAPITaobaoWuliuService, IServiceBase
    {
        /// <summary>
        /// 物流宝接口可达智能
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId)
        {
            // No expiry-phrase check or shop edit happens here, unlike the Cainiao methods of
            // APITaobaoWuliuNewService.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 淘宝物流接口-获取物流订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId)
        {
            // Logistics order get by shop, a pass-through.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }
        #region 物流宝临时方法，已启用菜鸟API

        /// <summary>
        /// 淘宝物流宝接口-取消物流订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId)
        {
            // Order cancel by shop is sent through ExecuteWithRetry like the read calls.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 淘宝物流宝接口-获取物流宝运费模板
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId)
        {
            // The method is named WlbTemplateGet but sends a DeliveryTemplateGetRequest and
            // returns its response type.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 淘宝物流宝接口-物流宝模板创建
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId)
        {
            // Template add likewise sends a DeliveryTemplateAddRequest under a Wlb method name.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        #endregion
    }
}
