/*
 * Builds an invoice-confirmation feed request from the token and order DTOs and submits it through
 * AmazonProductClient. It returns the feed submission ID, or an empty string when the submission
 * info is missing, the ID is empty, or ToLong() does not report the ID as positive.
 */
using System.Collections.Generic;
using AmazonSDK.DTO;

namespace AmazonSDK.Biz
{
    public class SubmitForInvoiceConfirmationBiz
    {
        private AmazonProductClient client = new AmazonProductClient();
        private Request.GetInvoiceConfirmationRequest getInventoryRequest = new Request.GetInvoiceConfirmationRequest();
        /// <summary>
        /// Overwritten by each call, so it holds the submission info from the most recent call.
        /// </summary>
        private MarketplaceWebService.Model.FeedSubmissionInfo feedSubmissionInfo;

        public string SubmitInvoiceConfirmation(AmazonSDK.AmazonToken token, System.Collections.Generic.List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList)
        {
            MarketplaceWebService.Model.SubmitFeedRequest submitFeedRequest = getInventoryRequest.InvoiceConfirmationRequest(token, uploadOfOrderDTOList);
            feedSubmissionInfo = client.FeedSubmissRequest(submitFeedRequest, token);
            if (feedSubmissionInfo != null && !string.IsNullOrEmpty(feedSubmissionInfo.FeedSubmissionId) && feedSubmissionInfo.FeedSubmissionId.ToLong() > 0)
            {
                return feedSubmissionInfo.FeedSubmissionId;
            }
            return "";
        }
    }
}
