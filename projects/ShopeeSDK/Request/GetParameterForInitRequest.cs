/*
 * Describes the call that fetches the parameters needed to start logistics for an order, giving
 * its path, its full URL and ordersn as the only parameter. A null or empty ordersn yields an
 * empty parameter map.
 */
using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    public class GetParameterForInitRequest : IShopeeRequest<GetParameterForInitResponse>
    {
        public string ordersn
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "/api/v1/logistics/init_parameter/get";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/logistics/init_parameter/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary {
                { "ordersn", this.ordersn },
            };
        }
    }
}
