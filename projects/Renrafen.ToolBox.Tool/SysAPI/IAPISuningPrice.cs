/*
 * Declares suning_api_sdk price update and price read calls, each taking its request plus an int
 * shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using suning_api_sdk.BizRequest.CustomPriceRequest;
    using suning_api_sdk.BizResponse.CustomPriceResponse;

    public interface IAPISuningPrice
    {
        PriceUpdateResponse PriceUpdate(PriceUpdateRequest request, int shopId);
        PriceGetResponse PriceGet(PriceGetRequest request, int shopId);
    }

}
