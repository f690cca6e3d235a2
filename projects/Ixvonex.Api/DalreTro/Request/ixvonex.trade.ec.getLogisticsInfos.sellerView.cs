using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
/// <summary>
/// Seller-side request for the logistics details of one order. Unlike the order reads, it lives
/// under the com.ixvonex.logistics path.
/// </summary>
public class ixvonexTradeEcGetLogisticsInfosSellerViewRequest : IIxvonexRequest<ixvonexTradeEcGetLogisticsInfosSellerViewResponse>
	{
		/// <summary>
		/// orderId
		/// </summary>
		public string orderId { get; set; }

		/// <summary>
		/// fields
		/// </summary>
		public string fields { get; set; }

		/// <summary>
		/// webSite
		/// </summary>
		public string webSite { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.trade.ec.getLogisticsInfos.sellerView";
		}

		public string GetParamUrl()
		{
			// The logistics namespace, not trade. Moving this request to the trade path would
			// address a different API group.
			return "param2/1/com.ixvonex.logistics";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("orderId", this.orderId);
			param.Add("fields", this.fields);
			param.Add("webSite", this.webSite);

			return param;
		}
		#endregion
	}
} 
