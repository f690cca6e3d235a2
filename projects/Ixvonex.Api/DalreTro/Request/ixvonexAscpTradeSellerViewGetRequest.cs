/*
 * Fetches one order through ixvonex.ascp.trade.sellerView.get on the com.ixvonex.trade path.
 * orderId is the only parameter, copied unchanged.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
using DalreTro.Response.C2M;

namespace DalreTro.Request { 
public class ixvonexAscpTradeSellerViewGetRequest : IIxvonexRequest<ixvonexAscpTradeSellerViewGetResponse>
	{
		/// <summary>
		/// orderId
		/// </summary>
		public string orderId { get; set; }

		
		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.ascp.trade.sellerView.get";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			// No check on orderId, so an unset property reaches Add as null.
			param.Add("orderId", this.orderId);

			return param;
		}
		#endregion
	}
} 
