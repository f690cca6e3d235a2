using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: IxvonexOfferNewResponse.
    ///
    ///</summary>
    public class OfferNewResponse : IxvonexResponse
	{
		/// <summary>
		/// 发布商品核心信息
		/// </summary>
		[XmlElement("Responses")]
		public List<OfferNewResponses> Responses { get; set; }


	}
}
