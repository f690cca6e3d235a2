using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: IxvonexOffersModifyResponse.
    ///
    ///</summary>
    public class OffersModifyResponse : IxvonexResponse
	{
		/// <summary>
		/// 返回结果
		/// </summary>
		[XmlElement("result")]
		public OfferModifyResult Result { get; set; }


	}
}
