/*
 * Declares two Suning price calls, update and query by item number, each taking a
 * CustomPriceRequest type and an int shopId.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Suning
{
    /// <summary>
    /// Internal by default and extends IServiceBase; both calls return their response
    /// synchronously.
    /// </summary>
    interface IAPISuningPriceService : IServiceBase
    {
        /// <summary>
        /// 货号价格更新
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomPriceResponse.PriceUpdateResponse PriceUpdate(suning_api_sdk.BizRequest.CustomPriceRequest.PriceUpdateRequest request, int shopId);

        /// <summary>
        /// 货号价格查询
        /// </summary>
        /// <returns></returns>
        suning_api_sdk.BizResponse.CustomPriceResponse.PriceGetResponse PriceGet(suning_api_sdk.BizRequest.CustomPriceRequest.PriceGetRequest request, int shopId);
    }
}
