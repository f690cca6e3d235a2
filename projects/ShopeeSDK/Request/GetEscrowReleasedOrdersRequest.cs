using System;
using System.Collections.Generic;
using ShopeeSDK.Response;


namespace ShopeeSDK.Request
{
    /// <summary>
    /// Get Escrow Released Orders.
    /// For CB account,Seller can get escrow released orders by this api
    /// </summary>
    public class GetEscrowReleasedOrdersRequest : IShopeeRequest<GetEscrowReleasedOrdersResponse>
    {
        /// <summary>
        /// from time unix timestamp format (UTC)
        /// inclusive time,unix timestamp format 
        /// </summary>
        public DateTime release_time_from { set; get; }
        /// <summary>
        /// to time unix timestamp format (UTC)
        /// inclusive time,unix timestamp format 
        /// </summary>
		public DateTime release_time_to { set; get; }

        #region IShopeeRequest<GetEscrowReleasedOrdersResponse> 成员

        public string GetApiName()
        {
            return "/api/v1/orders/get_escrow_detail";
        }

        public string GetApiUrl()
        {
            // Must stay the host followed by the exact path returned by GetApiName.
            return "https://partner.shopeemobile.com/api/v1/orders/get_escrow_detail";
        }

        /// <summary>
        /// Both DateTime values go to an Add overload on ShopeeDictionary, because the interface's
        /// Add takes only strings. That overload decides how they become the timestamps the
        /// summaries describe.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary {
                {"release_time_from",release_time_from},
                {"release_time_to",release_time_to}
                };
        }

        #endregion
    }
}
