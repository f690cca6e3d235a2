/*
 * Describes the call that accepts a buyer's cancellation of one order, giving its endpoint path,
 * its full URL and a single ordersn parameter. ShopeeDictionary drops a null or empty ordersn, so
 * the parameter map can come back empty.
 */
using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    public class AcceptBuyerCancellationRequest : IShopeeRequest<AcceptBuyerCancellationResponse>
    {
        public string ordersn
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "/api/v1/orders/buyer_cancellation/accept";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/buyer_cancellation/accept";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary {
                { "ordersn", this.ordersn },
            };
        }
    }
}
