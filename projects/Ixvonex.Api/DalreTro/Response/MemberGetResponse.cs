using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Member;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.member.get response.
    /// </summary>
	public class MemberGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 会员资料查询结果返回
		/// </summary>
		[XmlElement("Responses")]
		public List<MemberResponse> Responses { get; set; }


	}
}
