/*
 * Describes one API call that looks up a single failed-pickup order by its serial number, tying
 * the forder path to GetForderInfoResponse through the generic interface.
 */
using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    /// <summary>
    /// Get details of failed pickup order
    /// </summary>
    public class GetForderInfoRequest : IShopeeRequest<GetForderInfoResponse>
    {
        /// <summary>
        /// Order serial number
        /// </summary>
        public string ordersn { set; get; }
        #region IShopeeRequest<GetForderInfoResponse> 成员

        public string GetApiName()
        {
            return "/api/v1/orders/forder/get";
        }

        public string GetApiUrl()
        {
            // The path here repeats GetApiName's value on the partner host, so both must change
            // together.
            return "https://partner.shopeemobile.com/api/v1/orders/forder/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            // The key string, not the property name, becomes the parameter name.
            return new ShopeeDictionary { { "ordersn", ordersn } };
        }

        #endregion
    }
}
