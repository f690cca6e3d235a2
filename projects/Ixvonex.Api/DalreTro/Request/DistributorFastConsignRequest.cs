/*
 * Builds the ixvonex.distributor.fastConsign request on the cn.ixvonex.open path from a product id
 * and a supplier member id. GetParameters copies both into a new dictionary.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
public class DistributorFastConsignRequest : IIxvonexRequest<DistributorFastConsignResponse>
	{
		/// <summary>
		/// productId
		/// </summary>
		public long ProductID { get; set; }

		/// <summary>
		/// supplierMemberId
		/// </summary>
		public string SupplierMemberId { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			return "ixvonex.distributor.fastConsign";
		}

		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			// The property is ProductID but the key sent is productId. ProductID is a long, so an
			// unset value reaches Add as 0.
			param.Add("productId", this.ProductID);
			param.Add("supplierMemberId", this.SupplierMemberId);

			return param;
		}
		#endregion
	}
} 
