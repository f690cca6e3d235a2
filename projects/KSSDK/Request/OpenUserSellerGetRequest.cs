/*
 * Builds a GET call for the current seller's profile, which needs no parameters, so both maps come
 * back empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenUserSellerGetRequest : IKSRequest<OpenUserSellerGetResponse>
    {
        public string GetApiName()
        {
            return "/open/user/seller/get";
        }

        public string GetMethod()
        {
            return "open.user.seller.get";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            // A new empty map is created on each call, so entries a caller adds do not carry over
            // to later calls.
            return new KSDictionary();
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            return new Dictionary<string, object>();
        }
    }
}
