/*
 * Describes the logistics lookup for an order, giving its path, its full URL and the ordersn and
 * forder_id parameters. Each parameter is left out on its own when null or empty, so sending only
 * ordersn is possible.
 */
using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    public class GetOrderLogisticsRequest : IShopeeRequest<GetOrderLogisticsResponse>
    {
        public string ordersn
        {
            get;
            set;
        }
        public string forder_id
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "/api/v1/logistics/order/get";
        }

        public string GetApiUrl()
        {
            // The path inside this URL repeats GetApiName, so the two must change together.
            return "https://partner.shopeemobile.com/api/v1/logistics/order/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary
            {
                { "ordersn", this.ordersn },
                { "forder_id", this.forder_id },
            };
        }
    }
}
