/*
 * Forwards Amazon feed and product calls for one shop. Each method gets the shop's AmazonToken
 * from AmazonTokenGetter, creates a new AmazonProductClient or AmazonGetProductData, and returns
 * what that object yields. No state is kept between calls. Any exception is logged and handed back
 * through ex, with null or false as the result, so callers must test ex instead of catching. This
 * includes the exception AmazonTokenGetter throws for a shop it rejects.
 */
using System;
using System.Collections.Generic;
using AmazonSDK;
using Renrafen.ToolBox.Business.IService.ToolServer.Amazon;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using MarketplaceWebService.Model;
using MarketplaceWebServiceProducts.Model;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Amazon
{
    class APIAmazonItemService : IAPIAmazonItemService, IServiceBase
    {
        /// <summary>
        /// Resolving the token can block the calling thread while AmazonTokenGetter re-authorizes
        /// the shop, so this call may take as long as that wait.
        /// </summary>
        public GetFeedSubmissionListResult GetFeedSubmissionList(GetFeedSubmissionListRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                AmazonProductClient amazonProduct = new AmazonProductClient();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return amazonProduct.GetFeedSubmissionList(request, token);

            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        /// <summary>
        /// False is returned both when the client reports false and when anything throws, so only a
        /// non-null ex tells a failure apart from a plain false.
        /// </summary>
        public bool GetFeedSubmissionResult(GetFeedSubmissionResultRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                AmazonProductClient amazonProduct = new AmazonProductClient();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return amazonProduct.GetFeedSubmissionResult(request, token);
                
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return false;
            }
        }

        public List<GetMatchingProductResult> GetMatchingProduct(GetMatchingProductRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                // The third argument to GetMatchingProduct is fixed at false for every call made
                // through this service.
                AmazonGetProductData AP = new AmazonGetProductData();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return AP.GetMatchingProduct(request, token, false);
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        public ListMatchingProductsResult GetListMatchingProducts(ListMatchingProductsRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                AmazonGetProductData AP = new AmazonGetProductData();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return AP.GetListMatchingProducts(request, token);
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }


        /// <summary>
        /// Submits a feed and returns the client's FeedSubmissionInfo. The submission id it carries
        /// is what GetFeedSubmissionList and GetFeedSubmissionResult later query, so callers keep
        /// it until the feed is processed.
        /// </summary>
        public FeedSubmissionInfo FeedSubmissRequest(SubmitFeedRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                AmazonProductClient amazonProduct = new AmazonProductClient();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return amazonProduct.FeedSubmissRequest(request, token);
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }
    }
}
