using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_offer_post_features_get
    /// Ixvonex.Api.Request.IxvonexOfferPostFeaturesGetRequest
    /// </summary>
    public class OfferPostFeaturesGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 商品发布特征返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<OfferPostFeatureResponse> Responses { get; set; }


	}
}
