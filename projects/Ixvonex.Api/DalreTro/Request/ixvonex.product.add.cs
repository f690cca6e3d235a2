using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
/// <summary>
/// Request for the "ixvonex.product.add" operation. Structured fields such as attributes, skuInfos,
/// saleInfo and shippingInfo are plain strings, so callers must pre-format them. They are passed
/// through unchanged.
/// </summary>
public class ixvonexProductAddRequest : IIxvonexRequest<ixvonexProductAddResponse>
	{
		/// <summary>
		/// productType
		/// </summary>
		public string productType { get; set; }

		/// <summary>
		/// categoryID
		/// </summary>
		public string categoryID { get; set; }

		/// <summary>
		/// attributes
		/// </summary>
		public string attributes { get; set; }

		/// <summary>
		/// groupID
		/// </summary>
		public string groupID { get; set; }

		/// <summary>
		/// subject
		/// </summary>
		public string subject { get; set; }

		/// <summary>
		/// description
		/// </summary>
		public string description { get; set; }

		/// <summary>
		/// language
		/// </summary>
		public string language { get; set; }

		/// <summary>
		/// periodOfValidity
		/// </summary>
		public int periodOfValidity { get; set; }

		/// <summary>
		/// bizType
		/// </summary>
		public int bizType { get; set; }

		/// <summary>
		/// pictureAuth
		/// </summary>
		public bool pictureAuth { get; set; }

		/// <summary>
		/// image
		/// </summary>
		public string images { get; set; }

		/// <summary>
		/// skuInfos
		/// </summary>
		public string skuInfos { get; set; }

		/// <summary>
		/// saleInfo
		/// </summary>
		public string saleInfo { get; set; }

		/// <summary>
		/// shippingInfo
		/// </summary>
		public string shippingInfo { get; set; }

		/// <summary>
		/// internationalTradeInfo
		/// </summary>
		public string internationalTradeInfo { get; set; }

		/// <summary>
		/// webSite
		/// </summary>
		public string webSite { get; set; }

		#region IIxvonexRequest Members

		public string GetApiName()
		{
			// Operation name sent to the platform. It must match the remote name exactly, dots
			// included.
			return "ixvonex.product.add";
		}

		public string GetParamUrl()
		{
			// Namespace path that the operation name is resolved under. It is shared by the other
			// product requests.
			return "param2/1/com.ixvonex.product";
		}

		/// <summary>
		/// Every property is handed to Add, including the value-type fields. This means
		/// periodOfValidity, bizType and pictureAuth go out with their defaults (0, 0, false) when
		/// left unset.
		/// </summary>
		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary param = new IxvonexDictionary();
			param.Add("productType", this.productType);
			param.Add("categoryID", this.categoryID);
			param.Add("attributes", this.attributes);
			param.Add("groupID", this.groupID);
			param.Add("subject", this.subject);
			param.Add("description", this.description);
			param.Add("language", this.language);
			param.Add("periodOfValidity", this.periodOfValidity);
			param.Add("bizType", this.bizType);
			param.Add("pictureAuth", this.pictureAuth);
			// The property is named images, but the parameter key is "image". Renaming the key
			// would change what the remote side receives.
			param.Add("image", this.images);
			param.Add("skuInfos", this.skuInfos);
			param.Add("saleInfo", this.saleInfo);
			param.Add("shippingInfo", this.shippingInfo);
			param.Add("internationalTradeInfo", this.internationalTradeInfo);
			param.Add("webSite", this.webSite);

			return param;
		}
		#endregion
	}
} 
