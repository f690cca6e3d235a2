/*
 * Holds the reply to deleting offers: the per-offer results and an overall success flag, both read
 * from XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: IxvonexOfferDeleteResponse.
    ///
    ///</summary>
    public class OfferDeleteResponse : IxvonexResponse
	{
		/// <summary>
		/// 返回结果
		/// </summary>
		[XmlElement("result")]
		public List<OfferDeleteResult> Result { get; set; }

		/// <summary>
		/// Read from the success element; it stays false when the element is missing, since that is
		/// the bool default.
		/// </summary>
		[XmlElement("success")]
		public bool Success { get; set; }


	}
}
