/*
 * Builds an order-fulfillment feed request from the order records, submits it through
 * AmazonProductClient and returns the feed submission ID.
 */
using AmazonSDK.DTO;
using MarketplaceWebService.Model;
using System.Collections.Generic;

namespace AmazonSDK.Biz
{
    public class SubmitForOrderFulfillmentBiz
    {
        public string SubmitOrderFulfillment(AmazonToken token, List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList)
        {
            var submitFeedRequest = getInventoryRequest.OrderFulfillmentRequest(token, uploadOfOrderDTOList);
            feedSubmissionInfo = client.FeedSubmissRequest(submitFeedRequest, token);
            // Missing info, an empty ID, or an ID that DataConvert.ToLong does not turn into a
            // positive number all yield an empty string.
            if (feedSubmissionInfo != null && !string.IsNullOrEmpty(feedSubmissionInfo.FeedSubmissionId) && Renrafen.CommonUtil.DataConvert.ToLong(feedSubmissionInfo.FeedSubmissionId) > 0)
            {
                return feedSubmissionInfo.FeedSubmissionId;
            }
            return "";
        }

        AmazonProductClient client = new AmazonProductClient();
        Request.GetOrderFulfillmentRequest getInventoryRequest = new Request.GetOrderFulfillmentRequest();
        FeedSubmissionInfo feedSubmissionInfo;
    }
}
