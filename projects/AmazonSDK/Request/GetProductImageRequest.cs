/*
 * Builds the image-data feed request: merchant and marketplace come from the token, the content
 * comes from GetProductImageBiz, and an MD5 of that content is computed before the feed type is
 * set.
 */
using AmazonSDK.DTO;
using AmazonSDK.Biz;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AmazonSDK.Request
{
    public class GetProductImageRequest
    {
        public MarketplaceWebService.Model.SubmitFeedRequest ProductImageRequest(AmazonToken token, List<SpProductImageDTO> spProductImageDTOList)
        {
            GetProductImageBiz getProductImageBiz = new GetProductImageBiz();
            MarketplaceWebService.Model.SubmitFeedRequest newRequest = new MarketplaceWebService.Model.SubmitFeedRequest();
            newRequest.Merchant = token.MerchantId;
            newRequest.Marketplace = token.MarketplaceId;
            newRequest.FeedContent = getProductImageBiz.GetProductImageXmlData(spProductImageDTOList);
            newRequest.ContentMD5 = MarketplaceWebServiceClient.CalculateContentMD5(newRequest.FeedContent);
            // Hashing reads the stream to its end. Without this reset, the upload would start at
            // the end and send no content.
            newRequest.FeedContent.Position = 0;        //MD5验证后需要重新设置position
            newRequest.FeedType = "_POST_PRODUCT_IMAGE_DATA_";
            return newRequest;
        }
    }
}
