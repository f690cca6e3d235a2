using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    /// <summary>
    /// Fetches the authorised seller's own profile. It takes no parameters.
    /// </summary>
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

        /// <summary>
        /// Both parameter sets are empty because the seller comes from the access token.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            return parameters;
        }
    }
}
