/*
 * Builds the ixvonex.trade.logisticsRecevier.decrypt request from an order id and a caid. It is
 * sent on the com.ixvonex.logistics path rather than the trade path.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
	public class ixvonexTradeLogisticsRecevierDecryptRequest : IIxvonexRequest<ixvonexTradeLogisticsRecevierDecryptResponse>
	{
		/// <summary>
		/// orderId
		/// </summary>
		public string orderId { get; set; }

		/// <summary>
		/// caid
		/// </summary>
		public string caid { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.trade.logisticsRecevier.decrypt";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.logistics";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("orderId", this.orderId);
			param.Add("caid", this.caid);
            // Both values go to Add as they are. Neither is checked for null or empty here.
            return param;
		}
		#endregion
	}
} 
