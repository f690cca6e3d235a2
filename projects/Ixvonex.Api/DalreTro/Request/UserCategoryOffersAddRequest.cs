/*
 * Request that adds offers to a user category group, sent as offerIds and groupId.
 */
using System.Collections.Generic;

namespace DalreTro.Request
{
    public class UserCategoryOffersAddRequest : Ixvonex.Api.Request.IIxvonexRequest<DalreTro.Response.UserCategoryOffersAddResponse>
    {
        public string OfferIds { get; set; }

        public long GroupId { get; set; }

        #region IIxvonexRequest 成员

        public string GetApiName()
        {
            return "userCategory.offers.add";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            // OfferIds is passed as the caller wrote it. GroupId is always sent, as "0" when never
            // set, because a long defaults to 0.
            return new Ixvonex.Api.IxvonexDictionary
            {             
                {"offerIds",OfferIds },
                {"groupId", GroupId.ToString()}
            };
        }

        #endregion
    }
}
