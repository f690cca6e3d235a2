using BeltaRel.request.alpha;
using BeltaRel.response.alpha;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Jd
{
    /// <summary>
    /// 接口注册/配置
    /// </summary>
    internal interface IAPIJdAlphaService : IServiceBase
    {
        /// <summary>
        /// 获取供应商商品库存接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ProviderQueryResponse ProviderQuery(ProviderQueryRequest request, int shopId);

        /// <summary>
        /// 获取商家商品库存接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VendorStockQueryResponse VendorStockQuery(VendorStockQueryRequest request, int shopId);


        /// <summary>
        /// 取号接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WaybillReceiveResponse WaybillReceive(WaybillReceiveRequest request, int shopId);

        /// <summary>
        /// 获取大客户接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        VendorBigshotQueryResponse VendorBigshotQuery(VendorBigshotQueryRequest request, int shopId);


        /// <summary>
        /// 京东清包解绑
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WaybillUnbindResponse WaybillUnbind(WaybillUnbindRequest request, int shopId);


        /// <summary>
        /// 应急解绑接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        WaybillApiUnbindResponse WaybillApiUnbind(WaybillApiUnbindRequest request, int shopId);
    }
}
