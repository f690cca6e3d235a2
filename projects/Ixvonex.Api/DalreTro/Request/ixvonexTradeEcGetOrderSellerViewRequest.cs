/*
 * Fetches one order through ixvonex.trade.ec.getOrder.sellerView on the com.ixvonex.trade path.
 * The caller supplies orderId and includeFields, both copied as plain strings.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
public class ixvonexTradeEcGetOrderSellerViewRequest : IIxvonexRequest<ixvonexTradeEcGetOrderSellerViewResponse>
	{
		/// <summary>
		/// orderId
		/// </summary>
		public string orderId { get; set; }

		/// <summary>
		/// includeFields
		/// </summary>
		public string includeFields { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.trade.ec.getOrder.sellerView";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("orderId", this.orderId);
			// includeFields must be pre-formatted by the caller. Nothing here splits or joins it.
			param.Add("includeFields", this.includeFields);

			return param;
		}
		#endregion
	}
} 
