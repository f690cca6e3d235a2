using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: IxvonexOfferModifyIncrementResponse.
    ///
    ///</summary>
    public class OfferModifyIncrementResponse : IxvonexResponse
	{
		/// <summary>
		/// list中的字符串信息，多条时，各条为 code，my message 中的某个值
		/// </summary>
		[XmlElement("message")]
		public List<string> Message { get; set; }

			/// <summary>
		/// 返回结果
		/// </summary>
		[XmlElement("result")]
		public OfferModifyResult Result { get; set; }

			/// <summary>
		/// list中的字符串信息，多条时，各条为 code，my message 中的某个值
		/// </summary>
		[XmlElement("code")]
		public List<string> Code { get; set; }


	}
}
