using BeltaRel.request.alpha;
using BeltaRel.response.alpha;
using Renrafen.ToolBox.Business.IService.ToolServer.Jd;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.ToolServer.Jd;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    /// <summary>
    /// 京东 Alpha 接口服务：每个接口用网店的授权调用平台，授权失效时重取一次再调
    /// </summary>
    class APIJdAlphaService : IAPIJdAlphaService, IServiceBase
    {
        public ProviderQueryResponse ProviderQuery(ProviderQueryRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            ProviderQueryResponse response = jd.ExecuteWithRetry<ProviderQueryResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<ProviderQueryResponse>(request);
            }
            return response;
        }

        public VendorStockQueryResponse VendorStockQuery(VendorStockQueryRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            VendorStockQueryResponse response = jd.ExecuteWithRetry<VendorStockQueryResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<VendorStockQueryResponse>(request);
            }
            return response;
        }

        public WaybillReceiveResponse WaybillReceive(WaybillReceiveRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WaybillReceiveResponse response = jd.ExecuteWithRetry<WaybillReceiveResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WaybillReceiveResponse>(request);
            }
            return response;
        }

        public VendorBigshotQueryResponse VendorBigshotQuery(VendorBigshotQueryRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            VendorBigshotQueryResponse response = jd.ExecuteWithRetry<VendorBigshotQueryResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<VendorBigshotQueryResponse>(request);
            }
            return response;
        }

        public WaybillUnbindResponse WaybillUnbind(WaybillUnbindRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WaybillUnbindResponse response = jd.ExecuteWithRetry<WaybillUnbindResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WaybillUnbindResponse>(request);
            }
            return response;
        }

        public WaybillApiUnbindResponse WaybillApiUnbind(WaybillApiUnbindRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WaybillApiUnbindResponse response = jd.ExecuteWithRetry<WaybillApiUnbindResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WaybillApiUnbindResponse>(request);
            }
            return response;
        }
    }
}
