/*
 * Describes the call that undoes an order split, giving its path, its full URL and ordersn as the
 * sole parameter. ShopeeDictionary's Add omits ordersn when it is null or empty.
 */
using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    public class UndoSplitOrderRequest : IShopeeRequest<UndoSplitOrderResponse>
    {
        public string ordersn
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "/api/v1/orders/unsplit";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/unsplit";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary {
                { "ordersn", this.ordersn },
            };
        }
    }
}
