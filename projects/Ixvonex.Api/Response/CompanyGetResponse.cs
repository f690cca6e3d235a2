using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Company;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.company.get response.
    /// </summary>
	public class CompanyGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 1688提供的会员公司信息
		/// </summary>
		[XmlElement("Responses")]
		public List<CompanyResponse> Responses { get; set; }


	}
}
