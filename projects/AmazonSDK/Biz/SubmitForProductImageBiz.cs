/*
 * Submits product image data as a feed and returns the submission id. It returns an empty string
 * when there is no usable id.
 */
using AmazonSDK.Request;
using MarketplaceWebService.Model;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using AmazonSDK.DTO;

namespace AmazonSDK.Biz
{
    public class SubmitForProductImageBiz
    {
        /// <summary>
        /// Holds the most recent submission response for this instance; each call overwrites it.
        /// </summary>
        MarketplaceWebService.Model.FeedSubmissionInfo feedSubmissionInfo;
        public string SubmitProductImage(
            AmazonToken token, List<SpProductImageDTO> spProductImageDTODTOList)
        {
            MarketplaceWebService.Model.SubmitFeedRequest request =
                getProductImageRequest.ProductImageRequest(token, spProductImageDTODTOList);

            feedSubmissionInfo = client.FeedSubmissRequest(request, token);
            // An id counts only when it is non-empty and converts to a long above 0.
            if (feedSubmissionInfo != null
                && !string.IsNullOrEmpty(feedSubmissionInfo.FeedSubmissionId)
                && DataConvert.ToLong(feedSubmissionInfo.FeedSubmissionId) > 0)
            {
                return feedSubmissionInfo.FeedSubmissionId;
            }
            return "";
        }

        /// <summary>
        /// Field initializers run at construction, so these are ready before SubmitProductImage
        /// uses them despite being declared below it.
        /// </summary>
        AmazonProductClient client = new AmazonProductClient();
        GetProductImageRequest getProductImageRequest = new GetProductImageRequest();
    }
}
