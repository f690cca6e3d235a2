/*
 * Describes an ixvonex.ascp.delivery.offline call on the com.ixvonex.trade path. It carries a
 * sourceId, cpCode, mailNo and a sendGoodEntries string, and GetParameters copies all four into
 * one dictionary.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
public class ixvonexAscpDeliveryOfflineRequest : IIxvonexRequest<ixvonexAscpDeliveryOfflineResponse>
	{
		/// <summary>
		/// sourceId
		/// </summary>
		public string sourceId { get; set; }

		/// <summary>
		/// cpCode
		/// </summary>
		public string cpCode { get; set; }

		/// <summary>
		/// mailNo
		/// </summary>
		public string mailNo { get; set; }

		/// <summary>
		/// sendGoodEntries
		/// </summary>
		public string sendGoodEntries { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.ascp.delivery.offline";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("sourceId", this.sourceId);
			param.Add("cpCode", this.cpCode);
			param.Add("mailNo", this.mailNo);
			// sendGoodEntries is passed through as a single string. The caller must pre-format any
			// structured entry list, because nothing here serialises it.
			param.Add("sendGoodEntries", this.sendGoodEntries);

			return param;
		}
		#endregion
	}
} 
