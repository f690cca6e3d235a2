/*
 * Service contract for Amazon product and feed calls. Each method takes an SDK request and the
 * shop id. Instead of throwing, it reports failure through an out Exception, so callers should
 * check ex as well as the return value.
 */
using AmazonSDK.DTO;
using MarketplaceWebService.Model;
using MarketplaceWebServiceProducts.Model;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Amazon
{
    /// <summary>
    /// 亚马逊商品服务接口
    /// </summary>
    interface IAPIAmazonItemService : IServiceBase
    {
        GetFeedSubmissionListResult GetFeedSubmissionList(GetFeedSubmissionListRequest request,
          int shopId, out Exception ex);
        /// <summary>
        /// Submits a feed and returns its submission info, which GetFeedSubmissionList and
        /// GetFeedSubmissionResult can follow up.
        /// </summary>
        FeedSubmissionInfo FeedSubmissRequest(SubmitFeedRequest request, int shopId,
            out Exception ex);
        /// <summary>
        /// Returns only a bool, not the result content.
        /// </summary>
        bool GetFeedSubmissionResult(GetFeedSubmissionResultRequest request, int shopId,
            out Exception ex);
        /// <summary>
        /// Returns a List of results rather than one result object.
        /// </summary>
        List<GetMatchingProductResult> GetMatchingProduct(GetMatchingProductRequest request,
            int shopId, out Exception ex);
        ListMatchingProductsResult GetListMatchingProducts(ListMatchingProductsRequest request,
               int shopId, out Exception ex);
    }
}
