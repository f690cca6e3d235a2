using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.system.time.get response.
    /// </summary>
	public class SystemTimeGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 系统时间
		/// </summary>
		[XmlElement("Responses")]
		public List<Ixvonex.Api.Domain.SystemTimeResponse> Responses { get; set; }


	}
}
