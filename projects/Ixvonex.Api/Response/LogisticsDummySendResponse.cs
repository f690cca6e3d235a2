using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.logistics.dummy.send response.
    /// </summary>
	public class LogisticsDummySendResponse : IxvonexResponse
	{
		/// <summary>
		/// 物流假发的返回值
		/// </summary>
		[XmlElement("Responses")]
		public List<LogisticsDummyResponse> Responses { get; set; }


	}
}
