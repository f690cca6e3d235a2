/*
 * Sends category, attribute, attribute-value and SKU add or update requests for a shop, trying up
 * to three clients from DefaultJdClientFactory in turn. Each method tries GetClient(shopId, true)
 * first. If that response is null or IsError, it tries GetClient(shopId, true, true), then
 * GetClient(shopId). The first good response from the first two attempts is returned; the third
 * attempt's response is returned unchecked, so callers must still test for null and IsError.
 * Nothing is kept between calls, so every call starts again from the first client.
 */
using BeltaRel.Request.Category;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Category;
using BeltaRel.Response.Ware;
using Renrafen.ToolBox.Business.IService.ToolServer.Jd;
using Renrafen.ToolBox.Service.ToolServer.Jd;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Jd
{
    ///<summary>
    /// 类 名：APIJdCategoryService
    /// 描 述：京东分类数据与商品同步
    /// </summary>
    internal class APIJdCategoryService : IAPIJdCategoryService
    {
        #region 分类数据

        /// <summary>
        /// Worked case: if the first client's response has IsError set and the second client
        /// returns a good response, that second response is returned and the third client is never
        /// built.
        /// </summary>
        public CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId)
        {
            var jdclient = DefaultJdClientFactory.GetClient(shopId, true);
            var response = jdclient.ExecuteWithRetry(request);

            // A null response and an error response are handled alike; either one moves on to the
            // next client.
            if (response == null || response.IsError)
            {
                //使用第二账号
                jdclient = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jdclient.ExecuteWithRetry(request);

                if (response == null || response.IsError)
                {
                    //使用原始账号
                    jdclient = DefaultJdClientFactory.GetClient(shopId);
                    // This last attempt's result goes back as is, even when it is null or an
                    // error.
                    return jdclient.ExecuteWithRetry(request);
                }
            }

            // Reached only when the first or the second attempt gave a response that is neither
            // null nor an error.
            return response;
        }

        /// <summary>
        /// Uses the same three-client order as CategorySearch, applied to attribute lookups.
        /// </summary>
        public CategoryAttributeSearchResponse CategoryAttributeSearch(CategoryAttributeSearchRequest request, int shopId)
        {
            var jdclient = DefaultJdClientFactory.GetClient(shopId, true);
            var response = jdclient.ExecuteWithRetry(request);

            if (response == null || response.IsError)
            {
                //使用第二账号
                jdclient = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jdclient.ExecuteWithRetry(request);

                if (response == null || response.IsError)
                {
                    //使用原始账号
                    jdclient = DefaultJdClientFactory.GetClient(shopId);
                    return jdclient.ExecuteWithRetry(request);
                }
            }

            return response;
        }

        /// <summary>
        /// Uses the same three-client order, applied to attribute value lookups.
        /// </summary>
        public CategoryAttributeValueSearchResponse CategoryAttributeValueSearch(CategoryAttributeValueSearchRequest request, int shopId)
        {
            var jdclient = DefaultJdClientFactory.GetClient(shopId, true);
            var response = jdclient.ExecuteWithRetry(request);

            if (response == null || response.IsError)
            {
                //使用第二账号
                jdclient = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jdclient.ExecuteWithRetry(request);

                if (response == null || response.IsError)
                {
                    //使用原始账号
                    jdclient = DefaultJdClientFactory.GetClient(shopId);
                    return jdclient.ExecuteWithRetry(request);
                }
            }

            return response;
        }

        /// <summary>
        /// Adds a SKU; the same request object is sent again to each later client whenever an
        /// earlier client returns null or an error.
        /// </summary>
        public WareAddVenderSellSkuResponse WareAddVenderSellSku(WareAddVenderSellSkuRequest request, int shopId)
        {
            var jdclient = DefaultJdClientFactory.GetClient(shopId, true);
            var response = jdclient.ExecuteWithRetry(request);

            if (response == null || response.IsError)
            {
                //使用第二账号
                jdclient = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jdclient.ExecuteWithRetry(request);

                if (response == null || response.IsError)
                {
                    //使用原始账号
                    jdclient = DefaultJdClientFactory.GetClient(shopId);
                    return jdclient.ExecuteWithRetry(request);
                }
            }

            return response;
        }

        /// <summary>
        /// Updates a SKU in the same three-client order; the same request object may be sent up to
        /// three times.
        /// </summary>
        public WareUpdateVenderSellSkuResponse WareUpdateVenderSellSku(WareUpdateVenderSellSkuRequest request, int shopId)
        {
            var jdclient = DefaultJdClientFactory.GetClient(shopId, true);
            var response = jdclient.ExecuteWithRetry(request);

            if (response == null || response.IsError)
            {
                //使用第二账号
                jdclient = DefaultJdClientFactory.GetClient(shopId, true, true);
                response = jdclient.ExecuteWithRetry(request);

                if (response == null || response.IsError)
                {
                    //使用原始账号
                    jdclient = DefaultJdClientFactory.GetClient(shopId);
                    return jdclient.ExecuteWithRetry(request);
                }
            }

            return response;
        }
        #endregion
    }
}
