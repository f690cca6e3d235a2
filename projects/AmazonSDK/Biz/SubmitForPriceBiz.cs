/*
 * Builds a price feed request from the DTOs, submits it through AmazonProductClient and returns
 * the submission id. An empty string comes back when there is no info, when the id is empty, or
 * when DataConvert.ToLong does not give a value above zero.
 */
using System.Collections.Generic;
using AmazonSDK.Biz;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using AmazonSDK;
using AmazonSDK.DTO;
using Renrafen.CommonUtil;

namespace AmazonSDK.Biz
{
    public class SubmitForPriceBiz
    {
        private AmazonProductClient client = new AmazonProductClient();
        /// <summary>
        /// Overwritten on every SubmitPrice call; it keeps the last submission's info.
        /// </summary>
        private FeedSubmissionInfo feedSubmissionInfo = null;
        private Request.GetPriceRequest getPriceRequest = new Request.GetPriceRequest();

        public string SubmitPrice(AmazonToken token, List<SpPriceDTO> spPriceDTODTOList)
        {
            SubmitFeedRequest submitFeedRequest = getPriceRequest.PriceRequest(token, spPriceDTODTOList);
            feedSubmissionInfo = client.FeedSubmissRequest(submitFeedRequest, token);
            if (feedSubmissionInfo != null && !string.IsNullOrEmpty(feedSubmissionInfo.FeedSubmissionId) && DataConvert.ToLong(feedSubmissionInfo.FeedSubmissionId) > 0)
            {
                return feedSubmissionInfo.FeedSubmissionId;
            }
            return "";
        }
    }
}
