/*
 * Forwards the Suning price update and price query calls to an injected IAPISuningPriceService and
 * returns its responses unchanged.
 */
using System.Web;
using SuningInterfaceHelper; //Suning API DLL
using Renrafen.ToolBox.Tool.SysAPI;
using suning_api_sdk;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk.BizRequest.CustomPriceRequest;
using suning_api_sdk.BizResponse.CustomPriceResponse;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Suning { 
    internal class APISuningPrice: IAPISuningPrice
    {
        /// <summary>
        /// Injected once; not checked for null, so a missing service fails only on the first call.
        /// </summary>
        private IAPISuningPriceService _service = null;
        public APISuningPrice(IAPISuningPriceService service)
        {
            _service = service;
        }

        ///价格修改
        public PriceUpdateResponse PriceUpdate(PriceUpdateRequest request,int shopId)
        {
            // An update is not followed by a read; confirming a new price takes a separate
            // PriceGet call.
            return _service.PriceUpdate(request, shopId);
        }
        //价格查询
        public PriceGetResponse PriceGet(PriceGetRequest request,int shopId)
        {
            return _service.PriceGet(request, shopId);
        }
    }
}
