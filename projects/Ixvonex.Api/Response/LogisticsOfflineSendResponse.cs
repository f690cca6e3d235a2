using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.logistics.offline.send response.
    /// </summary>
	public class LogisticsOfflineSendResponse : IxvonexResponse
	{
		/// <summary>
		/// 线下发货返回值
		/// </summary>
		[XmlElement("Responses")]
		public List<LogisticsDummyResponse> Responses { get; set; }


	}
}
