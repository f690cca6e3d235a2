/*
 * Builds the relationship feed request from the token, the XML stream from
 * GetRelationshipStreamBiz and the content MD5. It is the same steps as the image request with a
 * different feed type.
 */
using AmazonSDK.Biz;
using AmazonSDK.DTO;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using System.Collections.Generic;

namespace AmazonSDK.Request
{
    public class GetRelationshipRequest
    {
        /// <summary>
        /// 获取关系
        /// </summary>
        /// <param name="token"></param>
        /// <param name="spRelationshipDTOList"></param>
        /// <returns></returns>
        public MarketplaceWebService.Model.SubmitFeedRequest RelationshipRequest(AmazonToken token, List<SpRelationshipDTO> spRelationshipDTOList)
        {
            GetRelationshipStreamBiz getRelationshipStreamBiz = new GetRelationshipStreamBiz();
            MarketplaceWebService.Model.SubmitFeedRequest newRequest = new MarketplaceWebService.Model.SubmitFeedRequest();
            newRequest.Merchant = token.MerchantId;
            newRequest.Marketplace = token.MarketplaceId;
            // The stream is built at position 0, so the MD5 on the next line covers the whole
            // document.
            newRequest.FeedContent = getRelationshipStreamBiz.GetRelationshipXmlData(spRelationshipDTOList);
            newRequest.ContentMD5 = MarketplaceWebServiceClient.CalculateContentMD5(newRequest.FeedContent);
            // Rewinds after hashing so the full content is sent with the request.
            newRequest.FeedContent.Position = 0;        //MD5验证后需要重新设置position
            newRequest.FeedType = "_POST_PRODUCT_RELATIONSHIP_DATA_";
            return newRequest;
        }
    }
}
