using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Logistics;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.logistics.trace.get response.
    /// </summary>
	public class LogisticsTraceGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 物流轨迹结果
		/// </summary>
		[XmlElement("Responses")]
		public List<QueryTraceResultResponse> Responses { get; set; }


	}
}
