/*
 * Builds an inventory feed request from the inventory records, submits it through
 * AmazonProductClient and returns the resulting feed submission ID.
 */
#region
using System.Collections.Generic;
using AmazonSDK.DTO;
using AmazonSDK.Request;
using Renrafen.CommonUtil;
using MarketplaceWebService.Model;

#endregion

namespace AmazonSDK.Biz
{
    public class SubmitForInventoryBiz
    {
        public string SubmitInventory(AmazonToken token, List<SpInventoryDTO> spInventoryDTOList)
        {
            var submitFeedRequest = getInventoryRequest.InventoryRequest(token, spInventoryDTOList);
            feedSubmissionInfo = client.FeedSubmissRequest(submitFeedRequest, token);
            // The ID is returned only when it is non-empty and DataConvert.ToLong gives a value
            // above zero; otherwise an empty string comes back.
            if (feedSubmissionInfo != null && !string.IsNullOrEmpty(feedSubmissionInfo.FeedSubmissionId) && DataConvert.ToLong(feedSubmissionInfo.FeedSubmissionId) > 0)
            {
                return feedSubmissionInfo.FeedSubmissionId;
            }
            return "";
        }

        AmazonProductClient client = new AmazonProductClient();
        GetInventoryRequest getInventoryRequest = new GetInventoryRequest();
        FeedSubmissionInfo feedSubmissionInfo;
    }
}
