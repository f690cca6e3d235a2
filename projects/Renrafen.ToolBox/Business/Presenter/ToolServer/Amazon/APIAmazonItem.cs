/*
 * Forwards Amazon feed and product-matching requests for one shop to the injected item service.
 * Each method returns the service's result unchanged and passes back whatever exception the
 * service sets in the out parameter.
 */
using System;
using System.Collections.Generic;
using MarketplaceWebServiceProducts.Model;
using MarketplaceWebService.Model;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Amazon
{
    /// <summary>
    /// 亚马逊商品接口实现
    /// </summary>
    internal class APIAmazonItem : Tool.IAPIAmazonItem
    {

        /// <summary>
        /// The only state; every method depends on it, and nothing here replaces it after
        /// construction.
        /// </summary>
        private Renrafen.ToolBox.Business.IService.ToolServer.Amazon.IAPIAmazonItemService _aPIAmazonItemService = null;
        public APIAmazonItem(Renrafen.ToolBox.Business.IService.ToolServer.Amazon.IAPIAmazonItemService aPIAmazonItemService)
        {
            _aPIAmazonItemService = aPIAmazonItemService;
        }


        public GetFeedSubmissionListResult GetFeedSubmissionList(GetFeedSubmissionListRequest request, int shopId, out Exception ex)
        {
            // The out parameter must be assigned before the method returns; the service call
            // assigns it again, so callers see the service's value.
            ex = null;
            return _aPIAmazonItemService.GetFeedSubmissionList(request, shopId, out ex);
        }

        public List<GetMatchingProductResult> GetMatchingProduct(GetMatchingProductRequest request, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonItemService.GetMatchingProduct(request, shopId, out ex);
        }

        public FeedSubmissionInfo FeedSubmissRequest(SubmitFeedRequest request, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonItemService.FeedSubmissRequest(request, shopId, out ex);
        }

        /// <summary>
        /// The result is the service's boolean as is; no feed result content is returned by this
        /// method.
        /// </summary>
        public bool GetFeedSubmissionResult(GetFeedSubmissionResultRequest request, int shopId, out Exception ex)
        {

            ex = null;
            return _aPIAmazonItemService.GetFeedSubmissionResult(request, shopId, out ex);
        }

        public ListMatchingProductsResult GetListMatchingProducts(ListMatchingProductsRequest request, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonItemService.GetListMatchingProducts(request, shopId, out ex);
        }
    }
}
