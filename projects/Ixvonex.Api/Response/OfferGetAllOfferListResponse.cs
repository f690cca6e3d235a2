using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_offer_getAllOfferList
    /// Ixvonex.Api.Request.IxvonexOfferGetAllOfferListRequest
    /// </summary>
    public class OfferGetAllOfferListResponse : IxvonexResponse
	{
		/// <summary>
		/// 批量获取提交审核和上网交易商品结果
		/// </summary>
		[XmlElement("Responses")]
		public List<OfferResponse> Responses { get; set; }


	}
}
