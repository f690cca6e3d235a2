using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Member;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.convert.loginIds.byMemberIds response.
    /// </summary>
	public class ConvertLoginIdsByMemberIdsResponse : IxvonexResponse
	{
		/// <summary>
		/// 根据memberId查询登录账号的结果信息
		/// </summary>
		[XmlElement("Responses")]
		public List<MemberIdsResponse> Responses { get; set; }


	}
}
