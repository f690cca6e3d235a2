/*
 * Turns product-image DTOs into an image SubmitFeedRequest for the token's merchant and
 * marketplace. The XML content comes from GetProductImageStreamBiz, and its MD5 is taken before
 * the stream is rewound to the start.
 */
using System.Collections.Generic;
using MarketplaceWebService.Model;
using MarketplaceWebService;
using AmazonSDK.Biz;
using AmazonSDK.DTO;

namespace AmazonSDK.Request
{
    public class GetProductImageRequest
    {
        /// <summary>
        /// 图片类
        /// </summary>
        /// <param name="token">推送参数</param>
        /// <param name="spProductImageDTOList">推送内容</param>
        /// <returns></returns>
        public SubmitFeedRequest ProductImageRequest(AmazonToken token, List<SpProductImageDTO> spProductImageDTOList)
        {
            GetProductImageStreamBiz biz = new GetProductImageStreamBiz();
            SubmitFeedRequest submitFeedRequest = new SubmitFeedRequest();
            submitFeedRequest.Merchant = token.MerchantId;
            submitFeedRequest.Marketplace = token.MarketplaceId;
            submitFeedRequest.FeedContent = biz.GetProductImageXmlData(spProductImageDTOList);
            submitFeedRequest.ContentMD5 = MarketplaceWebServiceClient.CalculateContentMD5(submitFeedRequest.FeedContent);
            // Hashing moves the stream forward, so it is rewound to position 0 before it is
            // uploaded.
            submitFeedRequest.FeedContent.Position = 0;
            submitFeedRequest.FeedType = "_POST_PRODUCT_IMAGE_DATA_";
            return submitFeedRequest;
        }
    }
}
