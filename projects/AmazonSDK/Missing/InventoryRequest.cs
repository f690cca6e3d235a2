using System.Collections.Generic;
using AmazonSDK.Biz;
using AmazonSDK.DTO;
using MarketplaceWebService;
using MarketplaceWebService.Model;

namespace AmazonSDK.Request
{
    /// <summary>
    /// 生成提交库存 Feed 的请求。
    /// </summary>
    public class GetInventoryRequest
    {
        /// <summary>
        /// 库存
        /// </summary>
        /// <param name="token">推送参数</param>
        /// <param name="spInventoryDTOList">推送内容</param>
        /// <returns></returns>
        public SubmitFeedRequest InventoryRequest(AmazonToken token, List<SpInventoryDTO> spInventoryDTOList)
        {
            GetInventoryStreamBiz biz = new GetInventoryStreamBiz();
            SubmitFeedRequest submitFeedRequest = new SubmitFeedRequest();
            submitFeedRequest.Merchant = token.MerchantId;
            submitFeedRequest.Marketplace = token.MarketplaceId;
            submitFeedRequest.FeedContent = biz.GetInventoryXmlData(spInventoryDTOList);
            // 计算 MD5 会读完流，之后回到开头再上传
            submitFeedRequest.ContentMD5 = MarketplaceWebServiceClient.CalculateContentMD5(submitFeedRequest.FeedContent);
            submitFeedRequest.FeedContent.Position = 0;
            submitFeedRequest.FeedType = "_POST_INVENTORY_AVAILABILITY_DATA_";
            return submitFeedRequest;
        }
    }
}
