/*
 * Declares waybill and vendor-stock calls, each run for the shop chosen by shopId and returning
 * its own typed response.
 */
using BeltaRel.response.alpha;
using BeltaRel.request.alpha;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The two cancel calls, WaybillUnbind and WaybillApiUnbind, take different request and
    /// response types, so they are not interchangeable at compile time.
    /// </summary>
    public interface IAPIJdAlpha//阿尔法
    {
        /// <summary>
        /// 物流服务商查询接口
        /// </summary>
        ProviderQueryResponse ProviderQuery(ProviderQueryRequest request, int shopId);

        /// <summary>
        /// 商家库存查询接口
        /// </summary>
        VendorStockQueryResponse VendorStockQuery(VendorStockQueryRequest request, int shopId);

        /// <summary>
        /// 大客户获取运单接口
        /// </summary>
        WaybillReceiveResponse WaybillReceive(WaybillReceiveRequest request, int shopId);

        /// <summary>
        /// 大客户列表查询接口
        /// </summary>
        VendorBigshotQueryResponse VendorBigshotQuery(VendorBigshotQueryRequest request, int shopId);

        /// <summary>
        /// 缴费客户取消接口
        /// </summary>
        WaybillUnbindResponse WaybillUnbind(WaybillUnbindRequest request, int shopId);

        /// <summary>
        /// 运单取消接口
        /// </summary>
        WaybillApiUnbindResponse WaybillApiUnbind(WaybillApiUnbindRequest request, int shopId);
    }
}
