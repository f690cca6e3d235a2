using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    /// <summary>
    /// Add a note to order by note content
    /// </summary>
	public class AddOrderNoteRequest : IShopeeRequest<AddOrderNoteResponse>
    {
        /// <summary>
        /// Order serial number
        /// </summary>
		public string ordersn { set; get; }

        /// <summary>
        /// Note content
        /// </summary>
		public string Note { set; get; }
        #region IShopeeRequest<AddOrderNoteResponse> 成员

        public string GetApiName()
        {
            return "/api/v1/orders/note/add";
        }

        /// <summary>
        /// Must end with the path GetApiName returns.
        /// </summary>
        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/note/add";
        }

        /// <summary>
        /// Keys are literal: "Note" is capitalised unlike "ordersn", and renaming either property
        /// does not change what is sent.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary { { "ordersn", ordersn}, { "Note", Note } };
        }

        #endregion
    }
}
