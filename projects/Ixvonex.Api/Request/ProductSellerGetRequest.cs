/*
 * Request for seller product details, sending a list of product ids as one bracketed string.
 */
using System;
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// SellerGet请求对象
	/// </summary>
	public class ProductSellerGetRequest : IIxvonexRequest<Ixvonex.Api.Response.ProductSellerGetResponse>
	{
        public IList<string> productIdList { get; set; }

        /// <summary>
        /// Joins ids with commas inside brackets, without quoting or escaping them. Ids 1 and 2
        /// give "[1,2]", and a null or empty list gives "[]".
        /// </summary>
        private string GetProductIdList()
        {
            var ss = "[";
            if (productIdList != null && productIdList.Count > 0)
            {
                for (var i = 0; i < productIdList.Count; i++)
                {
                    ss += productIdList[i] + ",";
                }
            }
            // Normally only the last comma is dropped. Trailing empty ids leave extra commas that
            // are trimmed too, so "a" and "" give "[a]".
            ss = ss.TrimEnd(',');
            ss += "]";

            return ss;
        }
        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
		{
            return "ixvonex.productSeller.get";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.product";
		}

		public IDictionary<string, string> GetParameters()
		{
			return new IxvonexDictionary
			{
                { "productIdList", GetProductIdList() }
			};
		}
	}
}
