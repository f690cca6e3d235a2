/*
 * Requests one order for the ixvonex.trade.get.sellerView operation on the com.ixvonex.trade path.
 * The caller supplies orderId and optionally includeFields, and both are copied unchanged.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
public class ixvonexTradeGetSellerViewRequest : IIxvonexRequest<ixvonexTradeGetSellerViewResponse>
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
			return "ixvonex.trade.get.sellerView";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("orderId", this.orderId);
			// includeFields is a plain string. Any list of field names must already be joined in
			// the form the service expects.
			param.Add("includeFields", this.includeFields);

			return param;
		}
		#endregion
	}
} 
