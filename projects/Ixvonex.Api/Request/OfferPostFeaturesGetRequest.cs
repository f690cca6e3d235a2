/*
 * Request for the posting features of one category.
 */
using System.Collections.Generic;
namespace Ixvonex.Api.Request
{
    public class OfferPostFeaturesGetRequest : IIxvonexRequest<Ixvonex.Api.Response.OfferPostFeaturesGetResponse>
    {
        public long CategoryID { get; set; }

        public string GetApiName()
        {
            return "offerPostFeatures.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }
        public IDictionary<string, string> GetParameters()
        {
            // CategoryID is a long and is always sent, as 0 when unset. Converting it to text is
            // left to IxvonexDictionary.
            return new IxvonexDictionary
			{
				{ "categoryID", CategoryID }
			};
        }
    }
}
