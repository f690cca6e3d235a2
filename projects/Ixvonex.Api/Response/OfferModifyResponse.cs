using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: IxvonexOfferModifyResponse.
    ///
    ///</summary>
    public class OfferModifyResponse : IxvonexResponse
	{
		/// <summary>
		/// 修改后的商品信息
		/// </summary>
		[XmlElement("Responses")]
		public List<OfferModifyResponses> Responses { get; set; }


	}
}
