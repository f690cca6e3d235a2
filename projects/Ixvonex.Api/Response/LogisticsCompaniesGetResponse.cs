using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.logistics.companies.get response.
    /// </summary>
	public class LogisticsCompaniesGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 1688提供的物流公司
		/// </summary>
		[XmlElement("Responses")]
		public List<LogisticsCompaniesResponse> Responses { get; set; }


	}
}
