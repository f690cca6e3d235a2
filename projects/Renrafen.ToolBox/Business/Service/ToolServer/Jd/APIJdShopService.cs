/*
 * Forwards seller and shop lookups for one shop to a client from DefaultJdClientFactory. These
 * cover seller categories, vendor info, the vendor shop, category search, brands and ship
 * addresses. It uses the same three-step fallback as the picture service. Each method tries
 * GetClient(shopId, true, false), then GetClient(shopId, true, true), then GetClient(shopId),
 * moving on only when the response is null or has IsError set. It hands back the last response
 * without checking it. Nothing is cached between calls.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service.ToolServer.Jd;
using Renrafen.ToolBox.Common;
using BeltaRel.Request.Sellercat;
using Renrafen.ToolBox.Unity;
using BeltaRel.Response.Sellercat;
using BeltaRel.Request.Seller;
using BeltaRel.Response.Seller;
using BeltaRel.Request.Category;
using BeltaRel.Response.Category;
using BeltaRel.request.vender;
using BeltaRel.response.vender;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    /// <summary>
    /// Holds no state and implements IAPIJdShopService. Its six methods repeat the same cascade, so
    /// each must be edited to change the fallback order.
    /// </summary>
    class APIJdShopService : IAPIJdShopService
    {
        public SellerCatsGetResponse SellerCatsGet(SellerCatsGetRequest request, int shopId)
        {
            // The first client uses flags true, false. A non-null response without IsError ends
            // the call here.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            // A null response counts as a failure just like IsError, so either one leads to the
            // second client.
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    // The third client's response is returned unchecked and may still be null or
                    // an error.
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
               
            }
            return _rev;
        }

        #region 商家管理
        public SellerVenderInfoGetResponse SellerVenderInfoGet(SellerVenderInfoGetRequest request, int shopId)
        {
            // Vendor info lookup: the same request instance is executed against up to three
            // clients in order.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                    
                }
            }
            return _rev;
        }

        /// <summary>
        /// Worked case: the first two responses are null, so the third client's response is
        /// returned, whatever it holds.
        /// </summary>
        public VenderShopQueryResponse VenderShopQuery(VenderShopQueryRequest request, int shopId)
        {
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
            }
            return _rev;
        }

        /// <summary>
        /// Category search uses the same cascade. A second-client success returns through the final
        /// statement without reaching the third client.
        /// </summary>
        public CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId)
        {
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
                
            }
            return _rev;
        }

        /// <summary>
        /// This is exposed as BrandQuery, while its request and response types carry the longer
        /// vendor-center names. The body is the same three-client cascade.
        /// </summary>
        public PopVenderCenerVenderBrandQueryResponse BrandQuery(PopVenderCenerVenderBrandQueryRequest request, int shopId)
        {
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
                
            }
            return _rev;
        }

        public VenderShipaddressQueryResponse VenderShipaddressQuery(VenderShipaddressQueryRequest request, int shopId)
        {
            // The ship address query falls back through the same three clients, with the null and
            // IsError test between steps.
            var _client = DefaultJdClientFactory.GetClient(shopId, true, false);
            var _rev = _client.ExecuteWithRetry(request);
            if (_rev == null || _rev.IsError)
            {
                _client = DefaultJdClientFactory.GetClient(shopId, true, true);
                _rev = _client.ExecuteWithRetry(request);
                if (_rev == null || _rev.IsError)
                {
                    _client = DefaultJdClientFactory.GetClient(shopId);
                    return _client.ExecuteWithRetry(request);
                }
               
            }
            // This is reached only when the first or second client produced a usable response.
            return _rev;
        }

        #endregion


    }
}
