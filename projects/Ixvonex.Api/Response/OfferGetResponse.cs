using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_offer_get
    /// Ixvonex.Api.Request.IxvonexOfferGetRequest
    /// </summary>
    public class OfferGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 商品信息返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<OfferResponse> Responses { get; set; }


	}
}
