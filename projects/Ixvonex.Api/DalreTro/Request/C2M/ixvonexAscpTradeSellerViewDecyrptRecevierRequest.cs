/*
 * Builds the parameters for the ixvonex.ascp.trade.sellerView.decyrptRecevier operation under the
 * com.ixvonex.trade path. The caller sets the four string properties, and GetParameters copies
 * them into a new dictionary on each call.
 */
using System.Collections.Generic; 
using Ixvonex.Api;
using Ixvonex.Api.Request;
using DalreTro.Response.C2M;
namespace DalreTro.Request.C2M { 
    public class ixvonexAscpTradeSellerViewDecyrptRecevierRequest : IIxvonexRequest<ixvonexAscpTradeSellerViewDecyrptRecevierResponse>
	{
		/// <summary>
		/// caid
		/// </summary>
		public string caid { get; set; }

		/// <summary>
		/// oaid
		/// </summary>
		public string oaid { get; set; }

		/// <summary>
		/// orderId
		/// </summary>
		public string orderId { get; set; }

		/// <summary>
		/// scene
		/// </summary>
		public string scene { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.ascp.trade.sellerView.decyrptRecevier";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		/// <summary>
		/// Keys match the property names exactly. Nothing is validated here, so a missing caid,
		/// oaid, orderId or scene reaches Add as null.
		/// </summary>
		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("caid", this.caid);
			param.Add("oaid", this.oaid);
			param.Add("orderId", this.orderId);
			param.Add("scene", this.scene);

			return param;
		}
		#endregion
	}
} 
