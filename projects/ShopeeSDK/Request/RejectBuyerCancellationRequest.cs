using System.Collections.Generic;
using ShopeeSDK.Response;
using Newtonsoft.Json;

namespace ShopeeSDK.Request
{
    /// <summary>
    /// Reject Buyer Cancellation Request.
    /// For CN account, Only COMPLETED shop can call this API.
    /// Seller should use this API to reject the buyer cancellation
    /// </summary>
    public class RejectBuyerCancellationRequest : IShopeeRequest<RejectBuyerCancellationResponse>
    {

        /// <summary>
        /// Order serial number
        /// </summary>
		public string ordersn { set; get; }

        #region IShopeeRequest<RejectBuyerCancellationResponse> 成员

        public string GetApiName()
        {
            return "/api/v1/orders/buyer_cancellation/reject";
        }

        /// <summary>
        /// Keep this path identical to GetApiName's. The two are returned separately and nothing
        /// ties them together.
        /// </summary>
        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/buyer_cancellation/reject";
        }

        /// <summary>
        /// Only the order serial number is sent. The request carries no reason or other field.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary { { "ordersn", ordersn } };
        }

        #endregion
    }
}
