/*
 * Turns order-fulfillment DTOs into a SubmitFeedRequest. The XML stream built by
 * GetOrderFulfillmentStreamBiz becomes the content, its MD5 is computed, and the stream is then
 * rewound so the upload starts from its first byte.
 */
using System.Collections.Generic;
using MarketplaceWebService.Model;
using MarketplaceWebService;
using AmazonSDK.Biz;
using AmazonSDK.DTO;

namespace AmazonSDK.Request
{
    public class GetOrderFulfillmentRequest
    {
        /// <summary>
        /// 订单传输
        /// </summary>
        /// <param name="token">推送参数</param>
        /// <param name="uploadOfOrderDTOList">推送内容</param>
        /// <returns></returns>
        public SubmitFeedRequest OrderFulfillmentRequest(AmazonToken token, List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList)
        {
            GetOrderFulfillmentStreamBiz biz = new GetOrderFulfillmentStreamBiz();
            SubmitFeedRequest submitFeedRequest = new SubmitFeedRequest();
            submitFeedRequest.Merchant = token.MerchantId;
            submitFeedRequest.Marketplace =  token.MarketplaceId;
            submitFeedRequest.FeedContent = biz.GetOrderFulfillmentXmlData( uploadOfOrderDTOList);
            // The hash has to be computed over the full stream before the rewind below.
            submitFeedRequest.ContentMD5 = MarketplaceWebServiceClient.CalculateContentMD5(submitFeedRequest.FeedContent);
            // Position is reset because hashing moves the stream forward; without this the upload
            // would start at the end.
            submitFeedRequest.FeedContent.Position = 0;
            submitFeedRequest.FeedType = "_POST_ORDER_FULFILLMENT_DATA_";
            return submitFeedRequest;
        }
    }
}
