using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service.ToolServer.Jd;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    /// <summary>
    /// 京东 SKU 接口服务：每个接口用网店的授权调用平台，授权失效时重取一次再调
    /// </summary>
    class APIJdSKUService : IAPIJdSKUService, IServiceBase
    {
        public WareSkuAddResponse SkuAdd(WareSkuAddRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkuAddResponse response = jd.ExecuteWithRetry<WareSkuAddResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkuAddResponse>(request);
            }
            return response;
        }

        public WareSkuUpdateResponse SkuUpdate(WareSkuUpdateRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkuUpdateResponse response = jd.ExecuteWithRetry<WareSkuUpdateResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkuUpdateResponse>(request);
            }
            return response;
        }

        public WareSkuDeleteResponse SkuDelete(WareSkuDeleteRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkuDeleteResponse response = jd.ExecuteWithRetry<WareSkuDeleteResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkuDeleteResponse>(request);
            }
            return response;
        }

        public WareSkuGetResponse SkuGet(WareSkuGetRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkuGetResponse response = jd.ExecuteWithRetry<WareSkuGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkuGetResponse>(request);
            }
            return response;
        }

        public WareSkuStockUpdateResponse SkuStockUpdate(WareSkuStockUpdateRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkuStockUpdateResponse response = jd.ExecuteWithRetry<WareSkuStockUpdateResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkuStockUpdateResponse>(request);
            }
            return response;
        }

        public WareSkuPriceUpdateResponse SkuPriceUpdate(WareSkuPriceUpdateRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkuPriceUpdateResponse response = jd.ExecuteWithRetry<WareSkuPriceUpdateResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkuPriceUpdateResponse>(request);
            }
            return response;
        }

        public BeltaRel.Response.Ware.SkuCustomGetResponse SkuCustomGet(BeltaRel.Request.Ware.SkuCustomGetRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            BeltaRel.Response.Ware.SkuCustomGetResponse response = jd.ExecuteWithRetry<BeltaRel.Response.Ware.SkuCustomGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<BeltaRel.Response.Ware.SkuCustomGetResponse>(request);
            }
            return response;
        }

        public WareSkusGetResponse SkusGet(WareSkusGetRequest request, int shopId)
        {
            var jd = DefaultJdClientFactory.GetClient(shopId, true, false);
            WareSkusGetResponse response = jd.ExecuteWithRetry<WareSkusGetResponse>(request);
            if (response == null || response.IsError)
            {
                jd = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jd.ExecuteWithRetry<WareSkusGetResponse>(request);
            }
            return response;
        }
    }
}
