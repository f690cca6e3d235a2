/*
 * Request for trade attributes of one category.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	public class TradeAttributesGetRequest : IIxvonexRequest<Ixvonex.Api.Response.TradeAttributesGetResponse>
	{
		public int CategoryID { get; set; }

		public string GetApiName()
		{
			return "tradeAttributes.get";
		}
		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}
		/// <summary>
		/// CategoryID is an int here, unlike the long used by the other category requests, and is
		/// sent as 0 when unset.
		/// </summary>
		public IDictionary<string, string> GetParameters()
		{
			return new IxvonexDictionary
			{
				{ "categoryID", CategoryID }
			};
		}
	}
}
