/*
 * Describes a branch lookup call to the partner API. It gives the API path, the full endpoint URL
 * and one parameter, ordersn, which is taken from Ordersn.
 */
using ShopeeSDK.Response;
using System.Collections.Generic;

namespace ShopeeSDK
{
    public class GetBranchRequest : Request.IShopeeRequest<GetBranchResponse>
    {
        public string Ordersn { get; set; }
        public string GetApiName()
        {
            return "/api/v1/logistics/branch/get";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/logistics/branch/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary { { "ordersn", Ordersn } };
        }

      
    }
}
