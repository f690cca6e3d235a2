/*
 * Holds the stock change reply: an error text and an overall success flag, both read from XML
 * elements.
 */
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: IxvonexOfferModifyStockResponse.
    ///
    ///</summary>
    public class OfferModifyStockResponse : IxvonexResponse
	{
		/// <summary>
		/// 修改量错误信息
		/// </summary>
		[XmlElement("errors")]
		public string Errors { get; set; }

		/// <summary>
		/// A missing success element leaves this false, the bool default, so check Errors as well.
		/// </summary>
		[XmlElement("success")]
		public bool Success { get; set; }


	}
}
