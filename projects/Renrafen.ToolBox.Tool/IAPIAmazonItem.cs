/*
 * Declares feed and product-matching calls that each take a request, the shopId that picks the
 * shop, and an out Exception. GetFeedSubmissionList and GetFeedSubmissionResult look up feeds that
 * FeedSubmissRequest has already sent.
 */
using System;
using System.Collections.Generic;
using MarketplaceWebService.Model;
using MarketplaceWebServiceProducts.Model;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIAmazonItem
    {
        /// <summary>
        /// The out Exception lets an implementation report a failure beside the result, so callers
        /// should inspect ex and not rely on the return value alone.
        /// </summary>
        GetFeedSubmissionListResult GetFeedSubmissionList(GetFeedSubmissionListRequest request, int shopId, out Exception ex);
        /// <summary>
        /// 库存同步
        /// </summary>
        FeedSubmissionInfo FeedSubmissRequest(SubmitFeedRequest request, int shopId, out Exception ex);
        /// <summary>
        /// 获取库存同步的执行结果
        /// </summary>
        bool GetFeedSubmissionResult(GetFeedSubmissionResultRequest request, int shopId, out Exception ex);
        /// <summary>
        /// 产品匹配查询接口
        /// </summary>
        List<GetMatchingProductResult> GetMatchingProduct(GetMatchingProductRequest request, int shopId, out Exception ex);
        /// <summary>
        /// 产品匹配查询接口(分页)
        /// </summary>
        ListMatchingProductsResult GetListMatchingProducts(ListMatchingProductsRequest request, int shopId, out Exception ex);
    }
}
